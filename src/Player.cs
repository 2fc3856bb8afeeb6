using UnityEngine;

/// <summary>
/// Where the player stands, moves and looks; local is the player on this device.
/// </summary>
public class Player{
  public static Player local;

  public Vector3 pos;
  public Vector3 vel;
  public float pitch;
  public float yaw;

  public Player(Vector3 pos){
    this.pos = pos;
  }
}
