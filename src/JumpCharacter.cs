using UnityEngine;

/// <summary>
/// The jump mode's bird spawner (CheckSetMode 2): a cleared stage stops the birds it sends.
/// </summary>
public class JumpCharacter : MonoBehaviour
{
    public static JumpCharacter instance;
    public bool _isSpawnBird;
    public bool _isSpawnBirdOrange;
    /// <summary>
    /// The side the jump camera looks at: 1, 0 or -1 (BloodDisplay sorts the blood by it).
    /// </summary>
    public static int xCamPositon;

    private void Awake()
    {
        instance = this;
    }

    public void StopCoroutineSpawnBirdNormal()
    {
        _isSpawnBird = false;
    }

    public void StopCoroutineSpawnBirdOrange()
    {
        _isSpawnBirdOrange = false;
    }
}
