/*
 * Holds a box as a start corner and size, precomputing end as start plus size and offset2 as end
 * minus one. For example, a unit cube gives an end of (1,1,1) and an offset2 of zero.
 */
using UnityEngine;

public class Bounds {
  public readonly Vector3 offset1;
  public readonly Vector3 size;
  public readonly Vector3 end;
  public readonly Vector3 offset2;

  public Bounds(Vector3 start, Vector3 size)
  {
    offset1 = start;
    this.size = size;
    end = start + size;
    offset2 = end - new Vector3(1, 1, 1);
  }
}
