using System;
using Svelto.ServiceLayer;

/// <summary>
/// Answers with a fresh copy of an embedded byte array, so the receiver can change it without
/// affecting the shared source.
/// </summary>
internal sealed class ByteArrayServiceRequest : Svelto.ServiceLayer.IAnswerOnComplete<byte[]>, IByteArrayRequest, Svelto.ServiceLayer.IServiceRequest
  {
    private Svelto.ServiceLayer.IServiceAnswer<byte[]> answer;

    public Svelto.ServiceLayer.IServiceRequest SetAnswer(Svelto.ServiceLayer.IServiceAnswer<byte[]> a)
    {
      this.answer = a;
      return (Svelto.ServiceLayer.IServiceRequest) this;
    }

    public void Execute()
    {
      // Without a success callback nothing is copied or returned, and failure is never reported.
      if (this.answer.succeed == null)
        return;
      byte[] result = new byte[BinaryAssets.abmk.Length];
      Array.Copy((Array) BinaryAssets.abmk, (Array) result, BinaryAssets.abmk.Length);
      if (this.answer.succeed == null)
        return;
      this.answer.succeed(result);
    }
  }
