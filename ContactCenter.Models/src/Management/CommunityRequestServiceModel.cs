namespace ContactCenter.Models.Management
{
    /// <summary>
    /// Request of the supervision dashboard; a null filter means any queue or community.
    /// </summary>
    public class CommunityRequestServiceModel
    {
        public int? QueueId { get; set; }

        public int? CommunityId { get; set; }
    }
}
