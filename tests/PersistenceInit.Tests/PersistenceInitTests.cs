using System.Reflection;
using Xunit;

namespace PersistenceInit.Tests
{
    public class PersistenceInitTests
    {
        [Fact]
        public void EndsWithPersistenceInitFailedWhenTheLicenceServiceRefuses()
        {
            var main = Assembly.Load("PersistenceInit").EntryPoint;

            Assert.Equal(3, (int)main.Invoke(null, null));
        }
    }
}
