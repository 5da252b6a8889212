/// <summary>
/// Lets GameEventReceiver objects register for store notifications; listeners can be added but
/// never removed.
/// </summary>
public interface IStoreManagerListener
{
    /// <summary>
    /// Adds a new listener to the list of listeners to notify.
    /// </summary>
    /// <param name="listener">The <see cref="GameEventReceiver"/> to notify.</param>
    void addListener(GameEventReceiver listener);    
}
