/// <summary>
/// Three speed-effect strengths; tests expect particle sizes 0.001, 0.005, 0.01.
/// </summary>
public enum EffectIntensity { Low, Medium, High }
