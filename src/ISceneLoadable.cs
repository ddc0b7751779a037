/// <summary>
/// Loadable whose loaded state is polled by a scene loader.
/// </summary>
public interface ISceneLoadable
{
  bool IsLoadableLoaded { get; }
  bool UnregisterWhenFinished { get; }
}
