#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace EvdaRen.FenneBex {

  /// <summary>Holder for reflection information generated from FenneBexPublic.proto</summary>
  public static class FenneBexPublicReflection {
    #region Descriptor
    /// <summary>File descriptor for FenneBexPublic.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The getter does no work of its own. Reading it for the first time triggers the static
      // constructor, so the descriptor is fully built before the value is returned. If the
      // constructor threw, this access and every later one raises TypeInitializationException
      // rather than returning null.
      get { return descriptor; }
    }
    /// <summary>
    /// Only the static constructor assigns this field, and nothing reassigns it afterwards. The CLR
    /// runs a type initializer exactly once and blocks other threads until it finishes, so readers
    /// on any thread see the finished descriptor without locking.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The order of the steps matters. The bytes are decoded first, then the dependency's
    /// descriptor is read, then this file's descriptor is built from both. Reading
    /// FenneBexStatusReflection.Descriptor inside the call runs that class's own static constructor
    /// first, so the imported file is always built before this one needs it.
    /// </summary>
    static FenneBexPublicReflection() {
      // The concatenated chunks form one base64 text holding a serialized FileDescriptorProto.
      // string.Concat joins them in order, and Convert.FromBase64String throws FormatException if
      // the joined text is not valid base64, for example when its length is not a multiple of
      // four. The bytes and the table below describe the same messages and must be produced
      // together from the .proto file. Editing either one alone leaves them out of step.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChVZdVRvb0FpUGJQdWJsaWMucHJvdG8SEVlvWW8uWXVUb29BaVBiLlYxGhVZ",
            "dVRvb0FpUGJTdGF0dXMucHJvdG8itgEKD0dldFZlcnNpb25SZXBseRIuCgZz",
            "dGF0dXMYASABKAsyHi5Zb1lvLll1VG9vQWlQYi5WMS5QdWJsaWNSZXBseRIS",
            "CgpzZGtWZXJzaW9uGAIgASgJEhcKD2lkZW50aWZ5VmVyc2lvbhgDIAEoCRIX",
            "Cg9tYXRjaGluZ1ZlcnNpb24YBCABKAkSFQoNY2FtZXJhVmVyc2lvbhgFIAEo",
            "CRIWCg5tYWNoaW5lVmVyc2lvbhgGIAEoCSJICg9BY3RpdmF0ZVJlcXVlc3QS",
            "NQoMYWN0aXZhdGVJbmZvGAEgASgLMh8uWW9Zby5ZdVRvb0FpUGIuVjEuQWN0",
            "aXZhdGVJbmZvIn8KF0dldFBlcmZvcm1hbmNlTW9kZVJlcGx5Ei4KBnN0YXR1",
            "cxgBIAEoCzIeLllvWW8uWXVUb29BaVBiLlYxLlB1YmxpY1JlcGx5EjQKBG1v",
            "ZGUYAiABKA4yJi5Zb1lvLll1VG9vQWlQYi5WMS5QZXJmb3JtYW5jZU1vZGVU",
            "eXBlIlEKGVNldFBlcmZvcm1hbmNlTW9kZVJlcXVlc3QSNAoEbW9kZRgBIAEo",
            "DjImLllvWW8uWXVUb29BaVBiLlYxLlBlcmZvcm1hbmNlTW9kZVR5cGUirgEK",
            "EkdldENhbWVyYUxpc3RSZXBseRIuCgZzdGF0dXMYASABKAsyHi5Zb1lvLll1",
            "VG9vQWlQYi5WMS5QdWJsaWNSZXBseRI1Cg5zZWxlY3RlZENhbWVyYRgCIAEo",
            "CzIdLllvWW8uWXVUb29BaVBiLlYxLkNhbWVyYUluZm8SMQoKY2FtZXJhTGlz",
            "dBgDIAMoCzIdLllvWW8uWXVUb29BaVBiLlYxLkNhbWVyYUluZm8iSgoRT3Bl",
            "bkNhbWVyYVJlcXVlc3QSNQoOc2VsZWN0ZWRDYW1lcmEYASABKAsyHS5Zb1lv",
            "Lll1VG9vQWlQYi5WMS5DYW1lcmFJbmZvIlEKFFNldENhbWVyYUFyZWFSZXF1",
            "ZXN0EjkKDmNhbWVyYUFyZWFJbmZvGAEgASgLMiEuWW9Zby5ZdVRvb0FpUGIu",
            "VjEuQ2FtZXJhQXJlYUluZm8iwwEKEkdldENhbWVyYUFyZWFSZXBseRIuCgZz",
            "dGF0dXMYASABKAsyHi5Zb1lvLll1VG9vQWlQYi5WMS5QdWJsaWNSZXBseRI5",
            "Cg5jYW1lcmFBcmVhSW5mbxgCIAEoCzIhLllvWW8uWXVUb29BaVBiLlYxLkNh",
            "bWVyYUFyZWFJbmZvEhIKCnRvdGFsV2lkdGgYAyABKAUSEwoLdG90YWxIZWln",
            "aHQYBCABKAUSGQoRY2FtZXJhZGVzY3JpcHRpb24YBSABKAkirwEKEkdldERl",
            "dmljZUluZm9SZXBseRIuCgZzdGF0dXMYASABKAsyHi5Zb1lvLll1VG9vQWlQ",
            "Yi5WMS5QdWJsaWNSZXBseRIOCgZpc0RlbW8YAiABKAgSEAoIZGV2aWNlU24Y",
            "AyABKAkSEAoIc2hvcENvZGUYBCABKAkSNQoMYWN0aXZhdGVJbmZvGAUgASgL",
            "Mh8uWW9Zby5ZdVRvb0FpUGIuVjEuQWN0aXZhdGVJbmZvIkgKE0VkaXRTaG9w",
            "SW5mb1JlcXVlc3QSMQoIc2hvcEluZm8YASABKAsyHy5Zb1lvLll1VG9vQWlQ",
            "Yi5WMS5TaG9wQmFzZUluZm8iUwoOUGx1U3luY1JlcXVlc3QSMQoHcGx1TGlz",
            "dBgBIAMoCzIgLllvWW8uWXVUb29BaVBiLlYxLlBsdVN0YXR1c0luZm8SDgoG",
            "aXNEZW1vGAIgASgIIiUKFkdldENhbWVyYVN0cmVhbVJlcXVlc3QSCwoDZnBz",
            "GAEgASgNIlcKFEdldENhbWVyYVN0cmVhbVJlcGx5Ei4KBnN0YXR1cxgBIAEo",
            "CzIeLllvWW8uWXVUb29BaVBiLlYxLlB1YmxpY1JlcGx5Eg8KB2ltZ0RhdGEY",
            "AiABKAwiPgoPUGx1TWF0Y2hSZXF1ZXN0EisKB3BsdUxpc3QYASADKAsyGi5Z",
            "b1lvLll1VG9vQWlQYi5WMS5QbHVJbmZvInQKDVBsdU1hdGNoUmVwbHkSLgoG",
            "c3RhdHVzGAEgASgLMh4uWW9Zby5ZdVRvb0FpUGIuVjEuUHVibGljUmVwbHkS",
            "MwoKcmVzdWx0TGlzdBgCIAMoCzIfLllvWW8uWXVUb29BaVBiLlYxLlBsdU1h",
            "dGNoSW5mbyJWChFHZXRTdHVkeURhdGFSZXBseRIuCgZzdGF0dXMYASABKAsy",
            "Hi5Zb1lvLll1VG9vQWlQYi5WMS5QdWJsaWNSZXBseRIRCglzdHVkeURhdGEY",
            "AiABKAwiWwoTU2V0U3R1ZHlEYXRhUmVxdWVzdBIxCgRtb2RlGAEgASgOMiMu",
            "WW9Zby5ZdVRvb0FpUGIuVjEuU2V0U3R1ZHlNb2RlVHlwZRIRCglzdHVkeURh",
            "dGEYAiABKAwinAEKEUFpTWF0Y2hpbmdSZXF1ZXN0Eg4KBm1heE51bRgBIAEo",
            "BRIOCgZ3ZWlnaHQYAiABKAUSMwoGc3RhYmxlGAMgASgOMiMuWW9Zby5ZdVRv",
            "b0FpUGIuVjEuV2VpZ2h0U3RhdHVzVHlwZRIyCgltYXRjaFR5cGUYBCABKA4y",
            "Hy5Zb1lvLll1VG9vQWlQYi5WMS5NYXRjaGluZ1R5cGUi1wEKD0FpTWF0Y2hp",
            "bmdSZXBseRIuCgZzdGF0dXMYASABKAsyHi5Zb1lvLll1VG9vQWlQYi5WMS5Q",
            "dWJsaWNSZXBseRI/ChFhaU1hdGNoaW5nUmVxdWVzdBgCIAEoCzIkLllvWW8u",
            "WXVUb29BaVBiLlYxLkFpTWF0Y2hpbmdSZXF1ZXN0EhIKCm1hdGNoSW5kZXgY",
            "AyABKA0SEgoKaWRlbnRpZnlJRBgEIAEoAxIrCgdwbHVMaXN0GAUgAygLMhou",
            "WW9Zby5ZdVRvb0FpUGIuVjEuUGx1SW5mbyKwAQoNQWlNYXJrUmVxdWVzdBIS",
            "CgppZGVudGlmeUlEGAEgASgDEi0KCG1hcmtUeXBlGAIgASgOMhsuWW9Zby5Z",
            "dVRvb0FpUGIuVjEuTWFya1R5cGUSJwoDcGx1GAMgASgLMhouWW9Zby5ZdVRv",
            "b0FpUGIuVjEuUGx1SW5mbxIzCgtwbHVTYWxlSW5mbxgEIAEoCzIeLllvWW8u",
            "WXVUb29BaVBiLlYxLlBsdVNhbGVJbmZvIloKF0NvcnJlY3RTdHVkeURhdGFS",
            "ZXF1ZXN0EhIKCmlkZW50aWZ5SUQYASABKAMSKwoHcGx1TGlzdBgCIAMoCzIa",
            "LllvWW8uWXVUb29BaVBiLlYxLlBsdUluZm8ibQoWU3R1ZHlNb2RlTWF0Y2hp",
            "bmdSZXBseRIuCgZzdGF0dXMYASABKAsyHi5Zb1lvLll1VG9vQWlQYi5WMS5Q",
            "dWJsaWNSZXBseRISCgppZGVudGlmeUlEGAIgASgDEg8KB2ltZ0RhdGEYAyAB",
            "KAwinQEKFFN0dWR5TW9kZU1hcmtSZXF1ZXN0EhYKDmlkZW50aWZ5SURMaXN0",
            "GAEgAygDEg8KB2ltZ0xpc3QYAiADKAkSJwoDcGx1GAMgASgLMhouWW9Zby5Z",
            "dVRvb0FpUGIuVjEuUGx1SW5mbxIzCgtwbHVTYWxlSW5mbxgEIAEoCzIeLllv",
            "WW8uWXVUb29BaVBiLlYxLlBsdVNhbGVJbmZvIlEKFlVwZGF0ZVBsdVN0YXR1",
            "c1JlcXVlc3QSNwoNcGx1U3RhdHVzTGlzdBgBIAMoCzIgLllvWW8uWXVUb29B",
            "aVBiLlYxLlBsdVN0YXR1c0luZm8iQwoURGVsZXRlUGx1RGF0YVJlcXVlc3QS",
            "KwoHcGx1TGlzdBgBIAMoCzIaLllvWW8uWXVUb29BaVBiLlYxLlBsdUluZm8i",
            "SAoZUmVtb3ZlUGx1U3R1ZHlEYXRhUmVxdWVzdBIrCgdwbHVMaXN0GAEgAygL",
            "MhouWW9Zby5ZdVRvb0FpUGIuVjEuUGx1SW5mbzKkEwoMWW9Zb0FpUHVibGlj",
            "ElMKCkdldFZlcnNpb24SHy5Zb1lvLll1VG9vQWlQYi5WMS5FbXB0eVJlcXVl",
            "c3QaIi5Zb1lvLll1VG9vQWlQYi5WMS5HZXRWZXJzaW9uUmVwbHkiABJJCgRJ",
            "bml0Eh8uWW9Zby5ZdVRvb0FpUGIuVjEuRW1wdHlSZXF1ZXN0Gh4uWW9Zby5Z",
            "dVRvb0FpUGIuVjEuUHVibGljUmVwbHkiABJLCgZVbkluaXQSHy5Zb1lvLll1",
            "VG9vQWlQYi5WMS5FbXB0eVJlcXVlc3QaHi5Zb1lvLll1VG9vQWlQYi5WMS5Q",
            "dWJsaWNSZXBseSIAElAKCEFjdGl2YXRlEiIuWW9Zby5ZdVRvb0FpUGIuVjEu",
            "QWN0aXZhdGVSZXF1ZXN0Gh4uWW9Zby5ZdVRvb0FpUGIuVjEuUHVibGljUmVw",
            "bHkiABJOCgdQbHVTeW5jEiEuWW9Zby5ZdVRvb0FpUGIuVjEuUGx1U3luY1Jl",
            "cXVlc3QaHi5Zb1lvLll1VG9vQWlQYi5WMS5QdWJsaWNSZXBseSIAEmMKEkdl",
            "dFBlcmZvcm1hbmNlTW9kZRIfLllvWW8uWXVUb29BaVBiLlYxLkVtcHR5UmVx",
            "dWVzdBoqLllvWW8uWXVUb29BaVBiLlYxLkdldFBlcmZvcm1hbmNlTW9kZVJl",
            "cGx5IgASZAoSU2V0UGVyZm9ybWFuY2VNb2RlEiwuWW9Zby5ZdVRvb0FpUGIu",
            "VjEuU2V0UGVyZm9ybWFuY2VNb2RlUmVxdWVzdBoeLllvWW8uWXVUb29BaVBi",
            "LlYxLlB1YmxpY1JlcGx5IgASWQoNR2V0Q2FtZXJhTGlzdBIfLllvWW8uWXVU",
            "b29BaVBiLlYxLkVtcHR5UmVxdWVzdBolLllvWW8uWXVUb29BaVBiLlYxLkdl",
            "dENhbWVyYUxpc3RSZXBseSIAElQKCk9wZW5DYW1lcmESJC5Zb1lvLll1VG9v",
            "QWlQYi5WMS5PcGVuQ2FtZXJhUmVxdWVzdBoeLllvWW8uWXVUb29BaVBiLlYx",
            "LlB1YmxpY1JlcGx5IgASWQoNR2V0Q2FtZXJhQXJlYRIfLllvWW8uWXVUb29B",
            "aVBiLlYxLkVtcHR5UmVxdWVzdBolLllvWW8uWXVUb29BaVBiLlYxLkdldENh",
            "bWVyYUFyZWFSZXBseSIAEloKDVNldENhbWVyYUFyZWESJy5Zb1lvLll1VG9v",
            "QWlQYi5WMS5TZXRDYW1lcmFBcmVhUmVxdWVzdBoeLllvWW8uWXVUb29BaVBi",
            "LlYxLlB1YmxpY1JlcGx5IgASWQoNR2V0RGV2aWNlSW5mbxIfLllvWW8uWXVU",
            "b29BaVBiLlYxLkVtcHR5UmVxdWVzdBolLllvWW8uWXVUb29BaVBiLlYxLkdl",
            "dERldmljZUluZm9SZXBseSIAElgKDEVkaXRTaG9wSW5mbxImLllvWW8uWXVU",
            "b29BaVBiLlYxLkVkaXRTaG9wSW5mb1JlcXVlc3QaHi5Zb1lvLll1VG9vQWlQ",
            "Yi5WMS5QdWJsaWNSZXBseSIAElwKDkdldENhbWVyYUltYWdlEh8uWW9Zby5Z",
            "dVRvb0FpUGIuVjEuRW1wdHlSZXF1ZXN0GicuWW9Zby5ZdVRvb0FpUGIuVjEu",
            "R2V0Q2FtZXJhU3RyZWFtUmVwbHkiABJpCg9HZXRDYW1lcmFTdHJlYW0SKS5Z",
            "b1lvLll1VG9vQWlQYi5WMS5HZXRDYW1lcmFTdHJlYW1SZXF1ZXN0GicuWW9Z",
            "by5ZdVRvb0FpUGIuVjEuR2V0Q2FtZXJhU3RyZWFtUmVwbHkiADABElIKCFBs",
            "dU1hdGNoEiIuWW9Zby5ZdVRvb0FpUGIuVjEuUGx1TWF0Y2hSZXF1ZXN0GiAu",
            "WW9Zby5ZdVRvb0FpUGIuVjEuUGx1TWF0Y2hSZXBseSIAElcKDEdldFN0dWR5",
            "RGF0YRIfLllvWW8uWXVUb29BaVBiLlYxLkVtcHR5UmVxdWVzdBokLllvWW8u",
            "WXVUb29BaVBiLlYxLkdldFN0dWR5RGF0YVJlcGx5IgASWAoMU2V0U3R1ZHlE",
            "YXRhEiYuWW9Zby5ZdVRvb0FpUGIuVjEuU2V0U3R1ZHlEYXRhUmVxdWVzdBoe",
            "LllvWW8uWXVUb29BaVBiLlYxLlB1YmxpY1JlcGx5IgASWAoKQWlNYXRjaGlu",
            "ZxIkLllvWW8uWXVUb29BaVBiLlYxLkFpTWF0Y2hpbmdSZXF1ZXN0GiIuWW9Z",
            "by5ZdVRvb0FpUGIuVjEuQWlNYXRjaGluZ1JlcGx5IgASYgoQQWlNYXRjaGlu",
            "Z1N0cmVhbRIkLllvWW8uWXVUb29BaVBiLlYxLkFpTWF0Y2hpbmdSZXF1ZXN0",
            "GiIuWW9Zby5ZdVRvb0FpUGIuVjEuQWlNYXRjaGluZ1JlcGx5IgAoATABEkwK",
            "BkFpTWFyaxIgLllvWW8uWXVUb29BaVBiLlYxLkFpTWFya1JlcXVlc3QaHi5Z",
            "b1lvLll1VG9vQWlQYi5WMS5QdWJsaWNSZXBseSIAEmEKEVN0dWR5TW9kZU1h",
            "dGNoaW5nEh8uWW9Zby5ZdVRvb0FpUGIuVjEuRW1wdHlSZXF1ZXN0GikuWW9Z",
            "by5ZdVRvb0FpUGIuVjEuU3R1ZHlNb2RlTWF0Y2hpbmdSZXBseSIAEloKDVN0",
            "dWR5TW9kZU1hcmsSJy5Zb1lvLll1VG9vQWlQYi5WMS5TdHVkeU1vZGVNYXJr",
            "UmVxdWVzdBoeLllvWW8uWXVUb29BaVBiLlYxLlB1YmxpY1JlcGx5IgASYAoQ",
            "Q29ycmVjdFN0dWR5RGF0YRIqLllvWW8uWXVUb29BaVBiLlYxLkNvcnJlY3RT",
            "dHVkeURhdGFSZXF1ZXN0Gh4uWW9Zby5ZdVRvb0FpUGIuVjEuUHVibGljUmVw",
            "bHkiABJeCg9VcGRhdGVQbHVTdGF0dXMSKS5Zb1lvLll1VG9vQWlQYi5WMS5V",
            "cGRhdGVQbHVTdGF0dXNSZXF1ZXN0Gh4uWW9Zby5ZdVRvb0FpUGIuVjEuUHVi",
            "bGljUmVwbHkiABJaCg1EZWxldGVQbHVEYXRhEicuWW9Zby5ZdVRvb0FpUGIu",
            "VjEuRGVsZXRlUGx1RGF0YVJlcXVlc3QaHi5Zb1lvLll1VG9vQWlQYi5WMS5Q",
            "dWJsaWNSZXBseSIAEmQKElJlbW92ZVBsdVN0dWR5RGF0YRIsLllvWW8uWXVU",
            "b29BaVBiLlYxLlJlbW92ZVBsdVN0dWR5RGF0YVJlcXVlc3QaHi5Zb1lvLll1",
            "VG9vQWlQYi5WMS5QdWJsaWNSZXBseSIAQh9aDC4vO3l1dG9vYWlwYqoCDllv",
            "WW8uWXVUb29BaVBiYgZwcm90bzM="));
      // FromGeneratedCode pairs message types in the blob with the array entries by position, not
      // by name. The first message type is bound to GetVersionReply, the second to
      // ActivateRequest, and so on down the list. Each name array is matched the same way to that
      // message's fields in declaration order. For GetVersionReply, "Status" goes with the first
      // field and "SdkVersion" with the second. For GetCameraStreamRequest, the single name "Fps"
      // goes with its first field. Reordering, adding or dropping an entry without regenerating
      // the blob misaligns these bindings or makes the call throw.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::EvdaRen.FenneBex.FenneBexStatusReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::EvdaRen.FenneBex.GetVersionReply), global::EvdaRen.FenneBex.GetVersionReply.Parser, new[]{ "Status", "SdkVersion", "IdentifyVersion", "MatchingVersion", "CameraVersion", "MachineVersion" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EvdaRen.FenneBex.ActivateRequest), global::EvdaRen.FenneBex.ActivateRequest.Parser, new[]{ "ActivateInfo" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EvdaRen.FenneBex.GetPerformanceModeReply), global::EvdaRen.FenneBex.GetPerformanceModeReply.Parser, new[]{ "Status", "Mode" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EvdaRen.FenneBex.SetPerformanceModeRequest), global::EvdaRen.FenneBex.SetPerformanceModeRequest.Parser, new[]{ "Mode" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EvdaRen.FenneBex.GetCameraListReply), global::EvdaRen.FenneBex.GetCameraListReply.Parser, new[]{ "Status", "SelectedCamera", "CameraList" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EvdaRen.FenneBex.OpenCameraRequest), global::EvdaRen.FenneBex.OpenCameraRequest.Parser, new[]{ "SelectedCamera" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EvdaRen.FenneBex.SetCameraAreaRequest), global::EvdaRen.FenneBex.SetCameraAreaRequest.Parser, new[]{ "CameraAreaInfo" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EvdaRen.FenneBex.GetCameraAreaReply), global::EvdaRen.FenneBex.GetCameraAreaReply.Parser, new[]{ "Status", "CameraAreaInfo", "TotalWidth", "TotalHeight", "Cameradescription" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EvdaRen.FenneBex.GetDeviceInfoReply), global::EvdaRen.FenneBex.GetDeviceInfoReply.Parser, new[]{ "Status", "IsDemo", "DeviceSn", "ShopCode", "ActivateInfo" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EvdaRen.FenneBex.EditShopInfoRequest), global::EvdaRen.FenneBex.EditShopInfoRequest.Parser, new[]{ "ShopInfo" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EvdaRen.FenneBex.PluSyncRequest), global::EvdaRen.FenneBex.PluSyncRequest.Parser, new[]{ "PluList", "IsDemo" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EvdaRen.FenneBex.GetCameraStreamRequest), global::EvdaRen.FenneBex.GetCameraStreamRequest.Parser, new[]{ "Fps" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EvdaRen.FenneBex.GetCameraStreamReply), global::EvdaRen.FenneBex.GetCameraStreamReply.Parser, new[]{ "Status", "ImgData" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EvdaRen.FenneBex.PluMatchRequest), global::EvdaRen.FenneBex.PluMatchRequest.Parser, new[]{ "PluList" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EvdaRen.FenneBex.PluMatchReply), global::EvdaRen.FenneBex.PluMatchReply.Parser, new[]{ "Status", "ResultList" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EvdaRen.FenneBex.GetStudyDataReply), global::EvdaRen.FenneBex.GetStudyDataReply.Parser, new[]{ "Status", "StudyData" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EvdaRen.FenneBex.SetStudyDataRequest), global::EvdaRen.FenneBex.SetStudyDataRequest.Parser, new[]{ "Mode", "StudyData" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EvdaRen.FenneBex.AiMatchingRequest), global::EvdaRen.FenneBex.AiMatchingRequest.Parser, new[]{ "MaxNum", "Weight", "Stable", "MatchType" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EvdaRen.FenneBex.AiMatchingReply), global::EvdaRen.FenneBex.AiMatchingReply.Parser, new[]{ "Status", "AiMatchingRequest", "MatchIndex", "IdentifyID", "PluList" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EvdaRen.FenneBex.AiMarkRequest), global::EvdaRen.FenneBex.AiMarkRequest.Parser, new[]{ "IdentifyID", "MarkType", "Plu", "PluSaleInfo" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EvdaRen.FenneBex.CorrectStudyDataRequest), global::EvdaRen.FenneBex.CorrectStudyDataRequest.Parser, new[]{ "IdentifyID", "PluList" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EvdaRen.FenneBex.StudyModeMatchingReply), global::EvdaRen.FenneBex.StudyModeMatchingReply.Parser, new[]{ "Status", "IdentifyID", "ImgData" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EvdaRen.FenneBex.StudyModeMarkRequest), global::EvdaRen.FenneBex.StudyModeMarkRequest.Parser, new[]{ "IdentifyIDList", "ImgList", "Plu", "PluSaleInfo" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EvdaRen.FenneBex.UpdatePluStatusRequest), global::EvdaRen.FenneBex.UpdatePluStatusRequest.Parser, new[]{ "PluStatusList" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EvdaRen.FenneBex.DeletePluDataRequest), global::EvdaRen.FenneBex.DeletePluDataRequest.Parser, new[]{ "PluList" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EvdaRen.FenneBex.RemovePluStudyDataRequest), global::EvdaRen.FenneBex.RemovePluStudyDataRequest.Parser, new[]{ "PluList" }, null, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
