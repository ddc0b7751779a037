using Lornevel;

/// <summary>
/// Runs coroutines for code that is not a component itself, such as the web API client. It is
/// used as MonoSingleton&lt;CoroutineRunner&gt;.Instance, so it lives across scene loads.
/// </summary>
public class CoroutineRunner : MonoSingleton<CoroutineRunner>
{
}
