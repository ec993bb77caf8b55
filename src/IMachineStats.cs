/*
 * Component tracking match statistics: kill, death and assist counts, total damage dealt and
 * taken, survival time, and dictionaries keyed by GameObject for damage, hits and repairs. Totals
 * have direct setters, except assists, which can only be read. Per-object figures are fed through
 * the Add methods, and damage sources and repair targets are registered and unregistered
 * separately.
 */
using System.Collections.Generic;
using UnityEngine;

internal interface IMachineStats : Svelto.ES.IComponent
{
    int GetKills();
    int GetDeaths();
    int GetAssists();
    float GetDamageDealt();
    float GetDamageTaken();
    float GetSurvivalTime();
    Dictionary<GameObject, float> GetDamageDealtPerObject();
    Dictionary<GameObject, int> GetHitsPerObject();
    Dictionary<GameObject, float> GetDamageTakenPerObject();
    Dictionary<GameObject, float> GetRepairedPerObject();
    void SetKills(int kills);
    void SetDeaths(int deaths);
    void SetDamageDealt(float damage);
    void SetDamageTaken(float damage);
    void SetSurvivalTime(float time);
    void AddDamageSource(GameObject source);
    void RemoveDamageSource(GameObject source);
    void RegisterRepairTarget(GameObject target);
    void UnregisterRepairTarget(GameObject target);
    void AddDamageDealt(GameObject target, float damage);
    void AddHit(GameObject target, int hits);
    void AddDamageTaken(GameObject source, float damage);
    void AddRepair(GameObject target, float amount);
}
