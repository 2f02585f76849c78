/// <summary>
/// Speed of the battle camera's forward flight: the camera speed of the level while fighting,
/// faster during a sprint, 0 at the victory sprint.
/// </summary>
public static class CamManager {
    public static float Speed = 1f;
}
