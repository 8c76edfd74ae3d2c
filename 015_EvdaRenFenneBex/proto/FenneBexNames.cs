// 把 FenneBexPublicReflection.cs 与 010 使用的名字接到 Grpc.Tools 由 proto/*.proto 生成的类上：
// 状态文件的反射类生成为 YuTooAiPbStatusReflection，服务生成为 YoYoAiPublic（gRPC 路径 /YoYo.YuTooAiPb.V1.YoYoAiPublic/...）。
namespace EvdaRen.FenneBex
{
    public static partial class FenneBexStatusReflection
    {
        public static global::Google.Protobuf.Reflection.FileDescriptor Descriptor => YuTooAiPbStatusReflection.Descriptor;
    }

    public static partial class EvdaRenAiPublic
    {
        public partial class EvdaRenAiPublicClient : YoYoAiPublic.YoYoAiPublicClient
        {
            public EvdaRenAiPublicClient(global::Grpc.Core.ChannelBase channel) : base(channel) { }
        }
    }
}
