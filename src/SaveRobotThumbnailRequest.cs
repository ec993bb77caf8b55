using PlayerIOClient;
using Services.Web.PlayerIO;

/// <summary>
/// Uploads a bay's robot thumbnail with its file name and content type; only its size is sent.
/// </summary>
internal sealed class SaveRobotThumbnailRequest : BaseService, ISaveRobotThumbnailRequest
{
	RobotThumbnailData thumbnail;

	public SaveRobotThumbnailRequest() : base(ServiceOperationCode.SAVE_MACHINE)
	{
	}

	public void Inject(RobotThumbnailData thumbnail)
	{
		this.thumbnail = thumbnail;
	}

	protected override Message SetupMessage()
	{
		return Message.Create(ServiceOperationCode.SAVE_MACHINE.ToString(), thumbnail.slot, thumbnail.fileName, thumbnail.contentType, thumbnail.thumbnail.width, thumbnail.thumbnail.height);
	}

	protected override void ParseData(Message message)
	{
	}
}
