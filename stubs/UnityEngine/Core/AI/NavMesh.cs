// Stand-in for the Unity engine: AI.NavMesh, the navigation mesh (the game imports the namespace only).
namespace UnityEngine.AI
{
    public static class NavMesh
    {
    }
}
