using System.Linq;
using EvdaRen.FenneBex;
using Xunit;

namespace Enterprise.Tests.EvdaRenFenneBex
{
    /// <summary>
    /// 015's embedded descriptor (FenneBexPublicReflection, as written in its source) against the classes generated
    /// from proto/*.proto at build: it must build over them, and name the service path 010's client calls.
    /// </summary>
    public class FenneBexContractTests
    {
        [Fact]
        public void EmbeddedDescriptor_BuildsOverGeneratedClasses_AndNamesTheServiceTheClientCalls()
        {
            var embedded = FenneBexPublicReflection.Descriptor;

            Assert.Equal("YuTooAiPbStatus.proto", embedded.Dependencies.Single().Name);
            Assert.Equal(typeof(AiMatchingReply), embedded.MessageTypes.Single(m => m.Name == "AiMatchingReply").ClrType);
            var service = embedded.Services.Single();
            Assert.Equal(YoYoAiPublic.Descriptor.FullName, service.FullName);
            Assert.Equal(YoYoAiPublic.Descriptor.Methods.Select(m => m.Name + (m.IsClientStreaming ? "<" : "") + (m.IsServerStreaming ? ">" : "")),
                         service.Methods.Select(m => m.Name + (m.IsClientStreaming ? "<" : "") + (m.IsServerStreaming ? ">" : "")));
        }
    }
}
