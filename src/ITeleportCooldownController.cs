/*
 * Teleport cooldown contract: events for restart, attempt start and end, and deactivation; queries
 * for the cooldown time and whether teleporting is allowed; and calls that mark when an attempt
 * starts and ends.
 */
using System;

public interface ITeleportCooldownController
{
    event Action OnCooldownRestart;
    event Action OnTeleportAttemptStart;
    event Action OnTeleportAttemptEnd;
    event Action OnCooldownDeactivated;
    float GetCooldownTime();
    bool TeleportIsAllowed();
    void TeleportAttemptStarted();
    void TeleportAttemptEnded();
}
