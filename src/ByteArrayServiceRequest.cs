/*
 * Hands the success callback of the answer set by SetAnswer a new copy of BinaryAssets.data.
 * SetAnswer must be called before Execute, which reads the answer without checking it.
 */
using System;
using Svelto.ServiceLayer;

internal sealed class ByteArrayServiceRequest : Svelto.ServiceLayer.IAnswerOnComplete<byte[]>, IByteArrayRequest, Svelto.ServiceLayer.IServiceRequest
  {
    private Svelto.ServiceLayer.IServiceAnswer<byte[]> answer;

    public Svelto.ServiceLayer.IServiceRequest SetAnswer(Svelto.ServiceLayer.IServiceAnswer<byte[]> answer)
    {
      this.answer = answer;
      return this;
    }

    public void Execute()
    {
      if (this.answer.succeed == null)
        return;
      // Each call copies into a fresh array, so a receiver that changes its bytes leaves
      // BinaryAssets.data as it was.
      byte[] result = new byte[BinaryAssets.data.Length];
      Array.Copy(BinaryAssets.data, result, BinaryAssets.data.Length);
      if (this.answer.succeed == null)
        return;
      this.answer.succeed(result);
    }
  }
