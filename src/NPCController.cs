/// <summary>
/// Three enums naming AI states, target motion kinds and navigation views.
/// </summary>
public enum AIState {Idle, Patrol, Attacking, TurnPosition}

public enum TargetBehavior {Static, Moving, Flying}

public enum NavMode {Third, Cockpit, None}
