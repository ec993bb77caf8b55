/*
 * Manages Rewired input mappings: reload, save, reset to defaults, clear, and apply a single
 * element map for a player and controller type.
 */
using Rewired;

internal interface IRewiredMappingHandler
{
    void ReloadMappings();
    void SaveMappings();
    void ResetDefaultMappings();
    void ClearMappings();
    void ApplyElementMap(int playerId, ControllerType controllerType, ControllerMap controllerMap, ActionElementMap elementMap);
}
