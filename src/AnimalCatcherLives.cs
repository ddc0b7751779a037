/*
 * Shows the remaining lives as enabled images. The count is static, so it is shared by all
 * instances and carries over until ResetAmountOfLives restores it to three.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimalCatcherLives : MonoBehaviour
{
    [SerializeField] Image[] _lives;

    private static readonly int maxAmountOfLives = 3;
    private static int _currentAmountOfLives = maxAmountOfLives;

    private void Start()
    {
        SetAmountOfLives(_currentAmountOfLives);
    }

    public static void ResetAmountOfLives()
    {
        _currentAmountOfLives = maxAmountOfLives;
    }

    /// <summary>
    /// Clamps to the number of images; setting 2 lights the first two.
    /// </summary>
    public void SetAmountOfLives(int amount)
    {
        _currentAmountOfLives = Mathf.Clamp(amount, 0, _lives.Length);
        for (int i = 0; i < _lives.Length; i++)
        {
            _lives[i].enabled = i < _currentAmountOfLives;
        }
    }

    /// <summary>
    /// Losing more lives than remain leaves the count at zero.
    /// </summary>
    public void LoseLives(int amount)
    {
        _currentAmountOfLives -= amount;
        SetAmountOfLives(_currentAmountOfLives);
    }

    public bool IsOutOfLives()
    {
        return _currentAmountOfLives <= 0;
    }
}
