/*
 * Gathers per-player references when constructed. The machine id comes from the score calculator,
 * and the active and highlight flags come from the registry. The weapon raycast and the rigidbody
 * are taken for that machine. BindView later attaches a view object and caches its transform plus
 * the first mesh renderer and particle system found in it or its children. These cached values are
 * not refreshed afterwards, and the renderer and particles stay null until BindView runs.
 */
using System.Collections.Generic;
using UnityEngine;

internal sealed class PlayerUnit {
  public PlayerUnitData unitData;
  public Transform viewTransform;
  int _playerId;
  bool _isEnabled;
  bool _isHighlighted;
  MeshRenderer _renderer;
  ParticleSystem _particles;
  Rigidbody _body;
  WeaponRaycast _raycast;
  public List<PlayerUnitData> Units = new List<PlayerUnitData>();

  public PlayerUnit(int aPlayerId, CoreLocator aRigidbodyLocator, WeaponRaycastContainer aRaycastContainer, CoreRegistry aRegistry, ScoreCalculator aScoreCalculator) {
    SetPlayerId(aPlayerId);
    // Raycast and body are looked up by machine id, while the enabled and highlight flags use the
    // player id directly.
    int machineId = aScoreCalculator.GetMachineId(TargetType.Player, GetPlayerId());
    SetEnabled(aRegistry.IsPlayerActive(GetPlayerId()));
    SetHighlighted(aRegistry.IsHighlighted(TargetType.Player, GetPlayerId()));
    SetRaycast(aRaycastContainer.GetWeaponRaycast(machineId));
    SetBody(aRigidbodyLocator.GetRigidBody(TargetType.Player, machineId));
  }

  public int GetPlayerId() {
    return _playerId;
  }

  void SetPlayerId(int aPlayerId) {
    _playerId = aPlayerId;
  }

  public bool IsEnabled() {
    return _isEnabled;
  }

  void SetEnabled(bool aEnabled) {
    _isEnabled = aEnabled;
  }

  public bool IsHighlighted() {
    return _isHighlighted;
  }

  void SetHighlighted(bool aHighlighted) {
    _isHighlighted = aHighlighted;
  }

  public MeshRenderer GetRenderer() {
    return _renderer;
  }

  void SetRenderer(MeshRenderer aRenderer) {
    _renderer = aRenderer;
  }

  public ParticleSystem GetParticles() {
    return _particles;
  }

  void SetParticles(ParticleSystem aParticles) {
    _particles = aParticles;
  }

  public Rigidbody GetBody() {
    return _body;
  }

  void SetBody(Rigidbody aBody) {
    _body = aBody;
  }

  public WeaponRaycast GetRaycast() {
    return _raycast;
  }

  void SetRaycast(WeaponRaycast aRaycast) {
    _raycast = aRaycast;
  }

  public void BindView(GameObject aView) {
    viewTransform = aView.GetComponent<Transform>();
    // GetComponentInChildren checks the view itself before its children and yields null when
    // nothing matches.
    SetRenderer(aView.GetComponentInChildren<MeshRenderer>());
    SetParticles(aView.GetComponentInChildren<ParticleSystem>());
  }
}
