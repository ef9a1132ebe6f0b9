/*
 * Declares three enums: car drive layouts, terrain edge directions and animation states.
 */
using UnityEngine;

enum CarDriveType
{
    FrontWheelDrive,
    RearWheelDrive,
    FourWheelDrive
}

public enum Ferr2DT_TerrainDirection
{
    Top	= 0,
    Left = 1,
    Right = 2,
    Bottom = 3,
    /// <summary>
    /// None is 100, kept apart from the edge values 0 to 3.
    /// </summary>
    None = 100
}

public enum AnimationState
{
    idle1 = 0,
    walk = 1,
    run = 2
}
