/*
 * Contract for an entity that takes start, stop, reset and destroyed subscriptions and holds a set
 * of ShooterInfo cubes. It also exposes movement state: speed level, maximum and current speed,
 * throttle, boost, jumping and being airborne, along with its robot level.
 */
using System;
using UnityEngine;

internal interface GameEntity
{
    void SubscribeToStart(Action onStart);
    void SubscribeToStop(Action onStop);
    void SubscribeToReset(Action onReset);
    void SubscribeToDestroyed(Action onDestroyed);
    void AddCube(ShooterInfo cube);
    void RemoveCube(ShooterInfo cube);
    void SetSpeedLevel(int level);
    bool ContainsCube(ShooterInfo cube);
    void ClearCubes();
    void SpawnPart(GameObject part);
    float GetMaxSpeed();
    float GetCurrentSpeed();
    int GetCubeCount();
    int GetRobotLevel();
    void SetThrottle(float throttle);
    float GetThrottle();
    bool IsBoostActive();
    bool IsJumping();
    bool IsAirborne();
}
