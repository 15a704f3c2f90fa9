/*
 * Checks that AssemblyLoader serves bundled libraries from embedded resources. After Attach, plain
 * loads succeed with an empty Location, which marks an assembly loaded from bytes rather than from
 * a file. ResolveAssembly reuses its result and returns null for names it does not carry.
 */
using System.Reflection;
using Costura;
using Xunit;

namespace BrisaVo.Tests
{
    public class AssemblyLoaderTests
    {
        [Fact]
        public void AttachLoadsBundledLibrariesFromResources()
        {
            // Attach runs before any Assembly.Load so that these names can be found among the
            // resources.
            AssemblyLoader.Attach();

            foreach (var name in new[] { "ZipStorer", "Newtonsoft.Json" })
            {
                var assembly = Assembly.Load(name);
                Assert.Equal(name, assembly.GetName().Name);
                Assert.Equal("", assembly.Location);
            }
        }

        // Mono's own facade named System.IO.Compression.ZipFile answers a plain Assembly.Load,
        // so this library is reached through ResolveAssembly alone.
        [Fact]
        public void ResolveLoadsFromResourcesOnceAndReusesTheLoadedAssembly()
        {
            var first = AssemblyLoader.ResolveAssembly("System.IO.Compression.ZipFile");

            Assert.Equal("System.IO.Compression.ZipFile", first.GetName().Name);
            Assert.Equal("", first.Location);
            // Assert.Same compares references, so the second call must hand back the already
            // loaded instance.
            Assert.Same(first, AssemblyLoader.ResolveAssembly("System.IO.Compression.ZipFile"));
        }

        [Fact]
        public void UnknownNameResolvesToNull()
        {
            Assert.Null(AssemblyLoader.ResolveAssembly("No.Such.Library"));
        }
    }
}
