/// <summary>
/// Message keys for Messenger; listeners match on the exact string, so changing a value breaks
/// subscribers.
/// </summary>
public static class DeVliegendeVogelMessages
{
    /// <summary>
    /// This is broadcasted when the bird/dragon starts its landing.
    /// </summary>
    public static readonly string LandingStarted = "Vliegende Vogel : This is broadcasted when the bird/dragon starts its landing.";
    /// <summary>
    /// This is broadcasted when an obstacle is passed.
    /// </summary>
    public static readonly string ObstaclePassed = "Vliegende Vogel : An obstacle has been passed.";
    /// <summary>
    /// This is broadcasted when an item is picked up.
    /// </summary>
    public static readonly string ItemPickedUp = "Vliegende Vogel : An item has been picked up.";
    /// <summary>
    /// This is broadcasted if the bird crashes.
    /// </summary>
    public static readonly string Crashed = "Vliegende Vogel : The bird has crashed.";
    /// <summary>
    /// This is broadcasted if a projectile should be fired.
    /// </summary>
    public static readonly string TryToFire = "Vliegende Vogel : Try to fire a projectile.";
    /// <summary>
    /// This is broadcasted if a projectile has been fired.
    /// </summary>
    public static readonly string ProjectileFired = "Vliegende Vogel : A projectile had been fired.";

    /// <summary>
    /// This is broadcasted if a projectile has hit a target.
    /// </summary>
    public static readonly string ProjectileHit = "Vliegende Vogel : Target was hit, great success!";
}
