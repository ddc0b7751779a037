using UnityEngine;
using Xunit;

namespace Lornevel.Tests
{
    public class PathInfoTests
    {
        public PathInfoTests()
        {
            TestEnvironment.Prepare();
        }

        [Fact]
        public void LocalLocationPointsApiAndDataAtTheLocalHostsAndIsSaved()
        {
            PathInfo.Location = ApiLocation.Local;

            Assert.Equal("http://api.learngame-local.example:3018/", PathInfo.ApiURL);
            Assert.Equal("https://dev.learngame.example/unity/standalonewindows64/4.0.2609/assetbundles/", PathInfo.AssetbundleBaseURL);
            Assert.Equal("https://dev.learngame.example/speel", PathInfo.UpdateUrl);
            Assert.Equal((int)ApiLocation.Local, PlayerPrefs.GetInt("apilocation"));
        }
    }
}
