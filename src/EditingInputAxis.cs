/// <summary>
/// Input identifiers for editing actions such as rotating cubes, mirroring and nudging the robot.
/// </summary>
public enum EditingInputAxis
{
    ROTATE_CUBE = 0,
    QUIT = 1,
    MIRROR_MODE = 2,
    MOVE_MIRROR_LINE = 3,
    NUDGE_ROBOT_X = 4,
    NUDGE_ROBOT_Y = 5,
    NUDGE_ROBOT_Z = 6,
    MULTIPLIER_AND_TOGGLE_CURSOR = 7,
}
