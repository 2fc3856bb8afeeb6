using System.IO;
using System.Threading;

/// <summary>
/// A console that holds the thread writing a line that starts with the given text, until the test
/// releases it or a second has passed.
/// </summary>
public class HeldLog : StringWriter
{
    public ManualResetEvent reached = new ManualResetEvent(false);
    public ManualResetEvent release = new ManualResetEvent(false);
    private string start;

    public HeldLog(string start)
    {
        this.start = start;
    }

    public override void WriteLine(string value)
    {
        if (value.StartsWith(start))
        {
            reached.Set();
            release.WaitOne(1000);
        }
    }
}
