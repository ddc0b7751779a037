using System.Linq;
using UnityEngine;
using Xunit;

namespace Lornevel.Tests
{
    /// <summary>
    /// What the world's scene objects keep and do: the trees placed in a scene's tree data, and the
    /// actors' behaviours.
    /// </summary>
    public class ActorBehaviourTests
    {
        public ActorBehaviourTests()
        {
            TestEnvironment.Prepare();
        }

        [Fact]
        public void RemovingTreesOfATypeInARangeKeepsTheOtherTypesAndThoseOutOfRange()
        {
            var data = new TData();
            data.AddTree(new MyTreeInstance { position = new Vector3(1f, 0f, 0f), treeType = 0 });
            data.AddTree(new MyTreeInstance { position = new Vector3(0f, 0f, 1f), treeType = 1 });
            data.AddTree(new MyTreeInstance { position = new Vector3(0f, 0f, 2f), treeType = 0 });
            data.AddTree(new MyTreeInstance { position = new Vector3(5f, 0f, 0f), treeType = 0 });

            data.RemoveTrees(Vector3.zero, 3f, 0);

            Assert.Equal(new[] { (new Vector3(0f, 0f, 1f), 1), (new Vector3(5f, 0f, 0f), 0) },
                data.treeInstances.Select(t => (t.position, t.treeType)));
        }
    }
}
