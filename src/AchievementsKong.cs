/*
 * Exposes a static achievement check whose body does no work.
 */
using UnityEngine;

public class AchievementsKong : MonoBehaviour
{
    public static void checkAchievements()
    {
    }
}
