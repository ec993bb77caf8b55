/// <summary>
/// Identifiers for each character-control input, covering movement, camera, firing, reloading, map
/// pings, surrender votes and overclock level steps; the values run in order from 0 to 22.
/// </summary>
public enum CharacterInputAxis
{
    HORIZONTAL = 0,
    VERTICAL = 1,
    JUMP = 2,
    CROUCH = 3,
    MOUSE_X = 4,
    MOUSE_Y = 5,
    FIRE_1 = 6,
    FIRE_2 = 7,
    ZOOM_IN_OUT = 8,
    PULSE_AR = 9,
    TOGGLE_LIGHT = 10,
    SPOT = 11,
    RELOAD = 12,
    SELECT_CUBE = 13,
    SHOW_SCORE = 14,
    SHOW_MAP = 15,
    MAP_PING_DANGER = 16,
    MAP_PING_MOVE_HERE = 17,
    MAP_PING_GOING_HERE = 18,
    ACCEPT_SURRENDER = 19,
    DECLINE_SURRENDER = 20,
    OVERCLOCK_LEVEL_UP = 21,
    OVERCLOCK_LEVEL_DOWN = 22,
}
