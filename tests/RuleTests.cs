using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class RuleTests
{
    [Fact]
    public void BiomeRangesAndTheFallThroughAboveOne()
    {
        Assert.Equal(Biome.DESERT, Biome.GetBiomeFromVal(0.1f));
        Assert.Equal(Biome.FOREST, Biome.GetBiomeFromVal(0.2f));
        Assert.Equal(Biome.FOREST, Biome.GetBiomeFromVal(0.79f));
        Assert.Equal(Biome.FROZEN, Biome.GetBiomeFromVal(0.8f));
        Assert.Equal(Biome.FOREST, Biome.GetBiomeFromVal(1.0f));
    }

    [Fact]
    public void BlockTableShadingIdsAndCollisionBoxes()
    {
        Block.Init();
        // Rows in pairs: +x, -x, then the top at full white, then +z; columns 40% and 80% darker.
        Assert.Equal(204, Block.sideColors[0, 0].r);
        Assert.Equal(128, Block.sideColors[1, 0].r);
        Assert.Equal(255, Block.sideColors[2, 0].r);
        Assert.Equal(153, Block.sideColors[2, 1].r);
        Assert.Equal(51, Block.sideColors[2, 2].r);
        Assert.Equal(166, Block.sideColors[4, 0].r);

        Block first = new Block(200, false, true, true, true, DrawMethod.StandardCube, 16, 1, 1, 1, 1, 1, 1, "First");
        Block second = new Block(200, false, true, true, true, DrawMethod.StandardCube, 16, 1, 1, 1, 1, 1, 1, "Second");
        Assert.Same(second, Block.fromID[200]);
        Block.fromID[200] = null;

        Assert.Empty(Block.DANDELION.collisionBounds);
        Assert.Empty(Block.SNOW_SHEET.collisionBounds);
        Assert.Equal(0.5f, Block.SLAB_OAK.collisionBounds[0].size.y);
        Assert.Equal(1f, Block.STONE.collisionBounds[0].size.y);
    }

    [Fact]
    public void NeighboursHideFaces()
    {
        Block.Init();
        Assert.Equal(6, FacesBuilt(Block.STONE, null, null));
        Assert.Equal(10, FacesBuilt(Block.STONE, null, Block.STONE));
        // Stone under a slab: five faces of each, the stone's top and the slab's bottom hidden.
        Assert.Equal(10, FacesBuilt(Block.STONE, Block.SLAB_OAK, null));
        // Glass does not hide the top below it; the stone hides the glass's bottom.
        Assert.Equal(11, FacesBuilt(Block.STONE, Block.GLASS, null));
        // A plant on stone: its two crossed quads, and the stone's top left open.
        Assert.Equal(8, FacesBuilt(Block.STONE, Block.DANDELION, null));
    }

    [Fact]
    public void SaveFormatRoundTripsVersionZeroAndChunksNotGenerated()
    {
        string saves = Scenes.NewSaveFolder();
        Scenes.StartMenu();
        byte[,,] blocks = World.chunks[1, 1].blocks;
        Inventory.order = new List<Block>();
        Inventory.SetAmountRaw(Block.DIRT, 5);
        Inventory.SetAmountRaw(Block.PICK_STONE, 1);
        Inventory.SetAmountRaw(Block.DIRT, 7);
        Player.local.pos = new Vector3(1, 2, 3);
        Player.local.vel = new Vector3(4, 5, 6);
        Player.local.pitch = 7;
        Player.local.yaw = 8;
        MainMenu.SaveGame();
        Program.WaitForSave();

        byte[] save = File.ReadAllBytes(Path.Combine(saves, "world1.dat"));
        AssertLoads(blocks);

        // Version 0 has two flags a chunk: take out each chunk's third one. Only the centre chunk,
        // the fifth, holds blocks, a height map and biomes.
        List<byte> version0 = new List<byte>(save);
        version0[0] = 0;
        int offset = 12;
        for (int i = 0; i < 9; i++)
        {
            version0.RemoveAt(offset + 2);
            offset += 2;
            if (i == 4)
            {
                offset += 12 + Chunk.chunkWidth * Chunk.chunkWidth * Chunk.chunkHeight + 2 * (8 + Chunk.chunkWidth * Chunk.chunkWidth);
            }
        }
        File.WriteAllBytes(Path.Combine(saves, "world1.dat"), version0.ToArray());
        AssertLoads(blocks);
        Assert.Equal(0, MainMenu.readVersion);
    }

    private static void AssertLoads(byte[,,] blocks)
    {
        World.chunks = null;
        Player.local = new Player(Vector3.zero);
        MainMenu.LoadGame();

        Assert.Equal(blocks, World.chunks[1, 1].blocks);
        // The air chunks around it were never generated, so they stay empty.
        Assert.Null(World.chunks[0, 0]);
        List<ItemStack> items = Inventory.GetItems();
        Assert.Equal(2, items.Count);
        Assert.Equal(Block.DIRT, items[0].type);
        Assert.Equal(7, items[0].amount);
        Assert.Equal(Block.PICK_STONE, items[1].type);
        Assert.Equal(new Vector3(1, 2, 3), Player.local.pos);
        Assert.Equal(new Vector3(4, 5, 6), Player.local.vel);
        Assert.Equal(7f, Player.local.pitch);
        Assert.Equal(8f, Player.local.yaw);
    }

    /// <summary>
    /// The faces built in a world of one chunk for a block at 8, 10, 8, with the given blocks above
    /// it and beside it along x, or none where null.
    /// </summary>
    private static int FacesBuilt(Block block, Block above, Block beside)
    {
        World.chunks = new Chunk[1, 1];
        Chunk chunk = new Chunk(0, 0);
        World.chunks[0, 0] = chunk;
        chunk.blocks[8, 8, 10] = block.id;
        if (above != null)
        {
            chunk.blocks[8, 8, 11] = above.id;
        }
        if (beside != null)
        {
            chunk.blocks[9, 8, 10] = beside.id;
        }
        chunk.BuildFaces(true);
        Chunk.CombineUncombinedChunks();
        Graphics.trianglesDrawn = 0;
        chunk.Draw();
        return Graphics.trianglesDrawn / 2;
    }
}
