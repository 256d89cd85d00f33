using UnityEngine;

public class Health : ALRORIOSingleton<Health>
{

    [Tooltip("This is the players health and at 0 we lose the game")]
    public int health = 100;

    /// <summary>
    /// Not read anywhere here; the damage amount comes from the callers.
    /// </summary>
    public int damage;


    //should be called when the player hits something 
    public void _Health(int amount)
    {
        health -= amount;
        // Health can drop below zero, and each further hit at or below zero calls LoseGame again.
        if (health <= 0)
        {
            LoseGame();
        }
    }

    public void Damage(int amount)
    {
        _Health(amount);
    }

    //when the player hits zero health
    public void LoseGame()
    {
        // This only logs; the real fail screen comes from GameManager.OnFail.
        Debug.LogError("Lost Game");
    }
}
