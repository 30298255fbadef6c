using UnityEngine;

/// <summary>
/// World positions on the 15 x 15 board in the x-z plane, tiles of 1 unit. When pieces share a
/// tile, each stands at its own offset inside it: every colour keeps to the quarter of the tile
/// that faces its yard (yellow top right, red bottom right, green bottom left, blue top left),
/// and its four pieces take the four spots of that quarter, so no two of them cover each other.
/// </summary>
public class TilePosition
{
    private const float TILE_SIZE = 1.0f;
    private const float TILE_OFFSET = 0.5f;
    private const float NEAR = 0.125f;
    private const float FAR = 0.375f;

    public Vector3 GetTileCenter(float column, float row)
    {
        return new Vector3(column * TILE_SIZE + TILE_OFFSET, 0, row * TILE_SIZE + TILE_OFFSET);
    }

    private Vector3 Offset(Vector3 center, float x, float z)
    {
        return new Vector3(center.x + x * TILE_SIZE, center.y, center.z + z * TILE_SIZE);
    }

    public Vector3 GetYellow1Position(Vector3 center) { return Offset(center, NEAR, FAR); }
    public Vector3 GetYellow2Position(Vector3 center) { return Offset(center, FAR, FAR); }
    public Vector3 GetYellow3Position(Vector3 center) { return Offset(center, NEAR, NEAR); }
    public Vector3 GetYellow4Position(Vector3 center) { return Offset(center, FAR, NEAR); }

    public Vector3 GetRed1Position(Vector3 center) { return Offset(center, NEAR, -FAR); }
    public Vector3 GetRed2Position(Vector3 center) { return Offset(center, FAR, -FAR); }
    public Vector3 GetRed3Position(Vector3 center) { return Offset(center, NEAR, -NEAR); }
    public Vector3 GetRed4Position(Vector3 center) { return Offset(center, FAR, -NEAR); }

    public Vector3 GetGreen1Position(Vector3 center) { return Offset(center, -NEAR, -FAR); }
    public Vector3 GetGreen2Position(Vector3 center) { return Offset(center, -FAR, -FAR); }
    public Vector3 GetGreen3Position(Vector3 center) { return Offset(center, -NEAR, -NEAR); }
    public Vector3 GetGreen4Position(Vector3 center) { return Offset(center, -FAR, -NEAR); }

    public Vector3 GetBlue1Position(Vector3 center) { return Offset(center, -NEAR, FAR); }
    public Vector3 GetBlue2Position(Vector3 center) { return Offset(center, -FAR, FAR); }
    public Vector3 GetBlue3Position(Vector3 center) { return Offset(center, -NEAR, NEAR); }
    public Vector3 GetBlue4Position(Vector3 center) { return Offset(center, -FAR, NEAR); }
}
