/*
 * Service request that answers with a list of uint values and is finished through CompleteRequest.
 */
using System.Collections.Generic;

internal interface IFriendListRequest : Svelto.ServiceLayer.IAnswerOnComplete<List<uint>>, Svelto.ServiceLayer.IServiceRequest
{
    void CompleteRequest();
}
