/*
 * Maps a float to one of three biomes, each registered by byte id in a lookup table and holding a
 * surface block and the block beneath it.
 */
using UnityEngine;

public class Biome{
	public static Biome[] fromID = new Biome[256];

	public readonly byte id;
	public readonly float minVal;
	public readonly Block surfaceBlock;
	public readonly Block underBlock;

	public Biome(int id, float minVal, Block surfaceBlock, Block underBlock){
		this.id = (byte)id;
		this.minVal = minVal;
		this.surfaceBlock = surfaceBlock;
		this.underBlock = underBlock;

		fromID[this.id] = this;
	}

	/// <summary>
	/// Returns the lowest-id registered biome whose minVal is above val, so 0.1 gives DESERT, 0.5
	/// gives FOREST and 0.9 gives FROZEN, while 1.0 or more falls back to FOREST.
	/// </summary>
	public static Biome GetBiomeFromVal(float val){
		for(int i = 0; i < fromID.Length; i++)
    	{
      if(fromID[i] != null && val < fromID[i].minVal)
      {
        return fromID[i];
			}
    }

    return FOREST;
	}

	public static readonly Biome DESERT		= new Biome(0, 0.2f, Block.SAND, Block.SAND);
	public static readonly Biome FOREST 	= new Biome(1, 0.8f, Block.GRASS, Block.DIRT);
	public static readonly Biome FROZEN 	= new Biome(2, 1.0f, Block.SNOW_BLOCK, Block.DIRT);
}
