/*
 * Publishes the player's current build and match details as info keys on an event channel, and
 * later the player's level and level progress. After injection, and only if a config flag is set,
 * it loads the player's entries and walks them once. That pass builds separator-joined lists of
 * ids, names, three value fields and movement categories, plus an id list for each slot. All of
 * these are then written in one begin/commit transaction through OwGameEventsDllWrapper, with each
 * value passed through SetInfoKey. The level handlers registered during reporting each write a
 * single key in their own transaction and then unregister themselves.
 */
using System.Collections.Generic;
using UnityEngine;
using Svelto.IoC;
using Services.Web.PlayerIO;
using OWGameEvents;

internal sealed class PlayerInfoReporter : CollectorBase
{
    private ICollection<PlayerEntry> partEntries;
    private IPlayerLevel playerLevel;
    private IPlayerLevelAdvancementController playerLevelAdvancement;
    private EventSystem infoKeys;
    private Svelto.ServiceLayer.IServiceRequestFactory requestFactory;
    private ConfigProvider config;
    /// <summary>
    /// Shared by all instances and filled on first use. It maps 36 movement names to the category
    /// numbers 0 to 5, six names each, which ReportPlayerInfo turns into MovementCategory values.
    /// </summary>
    private static Dictionary<string, int> movementCategoryIds;
    public PlayerInfoReporter()
    {
    }
    /// <summary>
    /// The setters are public for the injector and the getters are private, so only this class
    /// reads the injected services.
    /// </summary>
    [Inject]
    public IPlayerLevel PlayerLevel
    {
        private get { return playerLevel; }
        set
        {
            playerLevel = value;
        }
    }
    [Inject]
    public IPlayerLevelAdvancementController PlayerLevelAdvancement
    {
        private get { return playerLevelAdvancement; }
        set
        {
            playerLevelAdvancement = value;
        }
    }
    [Inject]
    public EventSystem InfoKeys
    {
        private get { return infoKeys; }
        set
        {
            infoKeys = value;
        }
    }
    [Inject]
    public Svelto.ServiceLayer.IServiceRequestFactory RequestFactory
    {
        private get { return requestFactory; }
        set
        {
            requestFactory = value;
        }
    }
    [Inject]
    public ConfigProvider Config
    {
        private get { return config; }
        set
        {
            config = value;
        }
    }
    public void OnDependenciesInjected()
    {
        // This global::Config is the Config type, not the injected Config property. When the flag
        // is not set, nothing is loaded and no level handlers are registered.
        if (!global::Config.IsSet(StringPool.GetString(-685586849)))
        {
            return;
        }
        // Reporting runs from the load callback, so partEntries is set before ReportPlayerInfo
        // reads it.
        InfoKeys.LoadPlayerEntries(delegate(ICollection<PlayerEntry> entries)
        {
            partEntries = entries;
            ReportPlayerInfo();
        });
    }
    private void ReportPlayerInfo()
    {
        // The level and progress handlers are registered before the lists are built. Each one
        // fires at most once, because it unregisters itself.
        PlayerLevel.OnPlayerLevelChanged(HandlePlayerLevelChanged);
        PlayerLevelAdvancement.OnPlayerLevelProgressChanged(HandleLevelProgressChanged);
        string ids = string.Empty;
        string names = string.Empty;
        string firstValues = string.Empty;
        string secondValues = string.Empty;
        string thirdValues = string.Empty;
        string movementTypes = string.Empty;
        // Per-slot id lists and counts, keyed by the entry's category string. That string is
        // matched later against InfoKeys.slotKeys.
        Dictionary<string, string> idsBySlot = new Dictionary<string, string>();
        Dictionary<string, int> countBySlot = new Dictionary<string, int>();
        // Position in partEntries, used to spot the last entry so that no separator follows it.
        int index = 0;
        // Each entry adds one item to every joined list in the same order, so the n-th item of
        // each list describes the same entry.
        foreach (PlayerEntry entry in partEntries)
        {
            ids += entry.GetId();
            names += entry.name;
            firstValues += entry.wrx.ToString();
            secondValues += entry.wry.ToString();
            thirdValues += entry.wru.ToString();
            // Stays NotMovement unless the entry's movement name is one of the mapped names.
            MovementCategory category = MovementCategory.NotMovement;
            string movementName = entry.movementName.ToString();
            if (movementName != null)
            {
                // Built on the first entry that reaches this point, then reused by all instances
                // afterwards.
                if (movementCategoryIds == null)
                {
                    movementCategoryIds = new Dictionary<string, int>(36);
                    movementCategoryIds.Add(StringPool.GetString(-685578914), 0);
                    movementCategoryIds.Add(StringPool.GetString(-685578929), 0);
                    movementCategoryIds.Add(StringPool.GetString(-685573455), 0);
                    movementCategoryIds.Add(StringPool.GetString(-685573468), 0);
                    movementCategoryIds.Add(StringPool.GetString(-685573484), 0);
                    movementCategoryIds.Add(StringPool.GetString(-685573500), 0);
                    movementCategoryIds.Add(StringPool.GetString(-685573387), 1);
                    movementCategoryIds.Add(StringPool.GetString(-685573402), 1);
                    movementCategoryIds.Add(StringPool.GetString(-685573419), 1);
                    movementCategoryIds.Add(StringPool.GetString(-685573433), 1);
                    movementCategoryIds.Add(StringPool.GetString(-685573577), 1);
                    movementCategoryIds.Add(StringPool.GetString(-685573593), 1);
                    movementCategoryIds.Add(StringPool.GetString(-685573624), 2);
                    movementCategoryIds.Add(StringPool.GetString(-685573510), 2);
                    movementCategoryIds.Add(StringPool.GetString(-685573526), 2);
                    movementCategoryIds.Add(StringPool.GetString(-685573539), 2);
                    movementCategoryIds.Add(StringPool.GetString(-685573554), 2);
                    movementCategoryIds.Add(StringPool.GetString(-685573185), 2);
                    movementCategoryIds.Add(StringPool.GetString(-685573215), 3);
                    movementCategoryIds.Add(StringPool.GetString(-685573231), 3);
                    movementCategoryIds.Add(StringPool.GetString(-685573233), 3);
                    movementCategoryIds.Add(StringPool.GetString(-685573136), 3);
                    movementCategoryIds.Add(StringPool.GetString(-685573137), 3);
                    movementCategoryIds.Add(StringPool.GetString(-685573154), 3);
                    movementCategoryIds.Add(StringPool.GetString(-685573170), 4);
                    movementCategoryIds.Add(StringPool.GetString(-685573313), 4);
                    movementCategoryIds.Add(StringPool.GetString(-685573330), 4);
                    movementCategoryIds.Add(StringPool.GetString(-685573360), 4);
                    movementCategoryIds.Add(StringPool.GetString(-685573376), 4);
                    movementCategoryIds.Add(StringPool.GetString(-685573264), 4);
                    movementCategoryIds.Add(StringPool.GetString(-685573279), 5);
                    movementCategoryIds.Add(StringPool.GetString(-685573292), 5);
                    movementCategoryIds.Add(StringPool.GetString(-685573307), 5);
                    movementCategoryIds.Add(StringPool.GetString(-685573975), 5);
                    movementCategoryIds.Add(StringPool.GetString(-685573989), 5);
                    movementCategoryIds.Add(StringPool.GetString(-685574003), 5);
                }
                int categoryId;
                if (movementCategoryIds.TryGetValue(movementName, out categoryId))
                {
                    // Maps the stored number to its category. The table holds only 0 to 5, so
                    // every lookup hit lands in one case.
                    switch (categoryId)
                    {
                    case 0:
                        category = MovementCategory.Wing;
                        break;
                    case 1:
                        category = MovementCategory.Hover;
                        break;
                    case 2:
                        category = MovementCategory.Legs;
                        break;
                    case 3:
                        category = MovementCategory.TankTracks;
                        break;
                    case 4:
                        category = MovementCategory.Rotors;
                        break;
                    case 5:
                        category = MovementCategory.Wheel;
                        break;
                    }
                }
            }
            movementTypes += category.ToString();
            // Entries without a category add nothing to the slot lists.
            if (entry.category != MovementIds.NoCategory())
            {
                if (!idsBySlot.ContainsKey(entry.category.ToString()))
                {
                    idsBySlot.Add(entry.category.ToString(), entry.GetId());
                }
                else
                {
                    // Ids in the same slot are joined in the order the entries come.
                    idsBySlot[entry.category.ToString()] = idsBySlot[entry.category.ToString()] + entry.GetId();
                }
                if (!countBySlot.ContainsKey(entry.category.ToString()))
                {
                    countBySlot.Add(entry.category.ToString(), 1);
                }
                else
                {
                    countBySlot[entry.category.ToString()]++;
                }
                // A separator follows an id only while the slot count is under 4. So ids A, B, C
                // and D in one slot give A, separator, B, separator, C, separator, D, while A and
                // B alone give A, separator, B, separator.
                if (countBySlot[entry.category.ToString()] < 4)
                {
                    idsBySlot[entry.category.ToString()] = idsBySlot[entry.category.ToString()] + StringPool.GetString(-685632261);
                }
            }
            // Separators go only between items. With three entries, each list holds three items
            // and two separators; with one entry, it holds no separator.
            if (index != partEntries.Count - 1)
            {
                ids += StringPool.GetString(-685632261);
                names += StringPool.GetString(-685632261);
                firstValues += StringPool.GetString(-685632261);
                secondValues += StringPool.GetString(-685632261);
                thirdValues += StringPool.GetString(-685632261);
                movementTypes += StringPool.GetString(-685632261);
            }
            index++;
        }
        // The game mode is read before the transaction opens and is sent under the match category.
        GameModeType gameMode = BattleFlags.GetGameModeType();
        // Every key set from here up to the commit goes inside one info transaction on
        // InfoChannel.
        OwGameEventsDllWrapper.owgame_events_begin_info_transaction(InfoKeys.InfoChannel);
        SetInfoKey(InfoKeys.playerCategory, InfoKeys.playerNameKey, IdentityProvider.GetInstance().GetUserName());
        SetInfoKey(InfoKeys.playerCategory, InfoKeys.entryIdsKey, ids);
        SetInfoKey(InfoKeys.playerCategory, InfoKeys.entryNamesKey, names);
        SetInfoKey(InfoKeys.playerCategory, InfoKeys.gok, firstValues);
        SetInfoKey(InfoKeys.playerCategory, InfoKeys.movementTypesKey, movementTypes);
        SetInfoKey(InfoKeys.playerCategory, InfoKeys.gom, secondValues);
        SetInfoKey(InfoKeys.playerCategory, InfoKeys.gon, thirdValues);
        // Only slots named in slotKeys are sent. Ids gathered under any other category string are
        // not written.
        if (InfoKeys.slotKeys != null)
        {
            for (index = 0; index < InfoKeys.slotKeys.Length; index++)
            {
                // A listed slot with no entries in this build sends an empty list.
                string slotIds;
                idsBySlot.TryGetValue(InfoKeys.slotKeys[index], out slotIds);
                SetInfoKey(InfoKeys.slotsCategory, InfoKeys.slotKeys[index], slotIds ?? string.Empty);
            }
        }
        // The scene name comes from Unity's currently loaded level.
        SetInfoKey(InfoKeys.matchCategory, InfoKeys.gameModeKey, gameMode.ToString());
        SetInfoKey(InfoKeys.matchCategory, InfoKeys.sceneKey, Application.loadedLevelName);
        OwGameEventsDllWrapper.owgame_events_commit_info_transaction(InfoKeys.InfoChannel);
    }
    /// <summary>
    /// Writes the new level as its own one-key transaction and then unregisters, so only the first
    /// level change after reporting is sent.
    /// </summary>
    private void HandlePlayerLevelChanged(uint level)
    {
        OwGameEventsDllWrapper.owgame_events_begin_info_transaction(InfoKeys.InfoChannel);
        SetInfoKey(InfoKeys.levelCategory, InfoKeys.playerLevelKey, level.ToString());
        OwGameEventsDllWrapper.owgame_events_commit_info_transaction(InfoKeys.InfoChannel);
        PlayerLevel.UnregisterOnPlayerLevelChanged(HandlePlayerLevelChanged);
    }
    /// <summary>
    /// Level progress follows the same one-shot pattern: the first value reported is written, then
    /// the handler is removed.
    /// </summary>
    private void HandleLevelProgressChanged(float progress)
    {
        OwGameEventsDllWrapper.owgame_events_begin_info_transaction(InfoKeys.InfoChannel);
        SetInfoKey(InfoKeys.levelCategory, InfoKeys.levelProgressKey, progress.ToString());
        OwGameEventsDllWrapper.owgame_events_commit_info_transaction(InfoKeys.InfoChannel);
        PlayerLevelAdvancement.RemovePlayerLevelProgressChanged(HandleLevelProgressChanged);
    }
    /// <summary>
    /// Encodes the value first and passes the length of the encoded string, not of the raw value,
    /// along with it.
    /// </summary>
    private void SetInfoKey(string category, string key, string value)
    {
        string encodedValue = MachineRootFinder.EncodeInfoValue(value);
        uint length = (uint)encodedValue.Length;
        OwGameEventsDllWrapper.owgame_events_set_info_key(InfoKeys.InfoChannel, category, key, length, encodedValue);
    }
}
