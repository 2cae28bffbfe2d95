namespace SelteDex.TalvavanAPIReference
{
  /// <summary>
  /// Call search: the contact records (calls, e-mails and chats) and the callers.
  /// </summary>
  [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
  [System.ServiceModel.ServiceContract(ConfigurationName = "TalvavanAPIReference.ICallsWCF")]
  public interface ICallsWCF
  {
    [System.ServiceModel.OperationContract]
    Call[] FindCalls(FindCallRequest request);

    [System.ServiceModel.OperationContract]
    Caller[] GetCallers(int? communityID);
  }

  [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
  public partial class CallsWCFClient : System.ServiceModel.ClientBase<ICallsWCF>, ICallsWCF
  {
    public CallsWCFClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
        base(binding, remoteAddress)
    {
    }

    public Call[] FindCalls(FindCallRequest request)
    {
      return Channel.FindCalls(request);
    }

    public Caller[] GetCallers(int? communityID)
    {
      return Channel.GetCallers(communityID);
    }
  }

  /// <summary>
  /// Conditions of a call search. A null filter matches any value; a flag's action keeps only the
  /// records with the flag (Only), all of them (Include or null) or those without it (Exclude).
  /// </summary>
  [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
  [System.Runtime.Serialization.DataContract(Name = "FindCallRequest", Namespace = "http://schemas.datacontract.org/2004/07/ContactCenter.Models.TalvavanObject")]
  public partial class FindCallRequest
  {
    [System.Runtime.Serialization.DataMember]
    public int? EmployeeID { get; set; }

    [System.Runtime.Serialization.DataMember]
    public int? CRMUserID { get; set; }

    [System.Runtime.Serialization.DataMember]
    public int? QueueID { get; set; }

    [System.Runtime.Serialization.DataMember]
    public int? CommunityID { get; set; }

    [System.Runtime.Serialization.DataMember]
    public CallChannel? Channel { get; set; }

    [System.Runtime.Serialization.DataMember]
    public CallState? State { get; set; }

    [System.Runtime.Serialization.DataMember]
    public FindCallConditionAction? Outbound { get; set; }

    [System.Runtime.Serialization.DataMember]
    public FindCallConditionAction? Offline { get; set; }

    [System.Runtime.Serialization.DataMember]
    public FindCallConditionAction? Redirected { get; set; }

    [System.Runtime.Serialization.DataMember]
    public FindCallConditionAction? Satisfied { get; set; }

    [System.Runtime.Serialization.DataMember]
    public FindCallConditionAction? Transferred { get; set; }

    [System.Runtime.Serialization.DataMember]
    public FindCallConditionAction? Missed { get; set; }
  }

  /// <summary>
  /// One contact record: a phone call, an e-mail or a chat.
  /// </summary>
  [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
  [System.Runtime.Serialization.DataContract(Name = "Call", Namespace = "http://schemas.datacontract.org/2004/07/ContactCenter.Models.TalvavanObject")]
  public partial class Call
  {
    [System.Runtime.Serialization.DataMember]
    public int ID { get; set; }

    [System.Runtime.Serialization.DataMember]
    public CallChannel Channel { get; set; }

    [System.Runtime.Serialization.DataMember]
    public CallState State { get; set; }

    [System.Runtime.Serialization.DataMember]
    public bool Outbound { get; set; }

    [System.Runtime.Serialization.DataMember]
    public bool Offline { get; set; }

    [System.Runtime.Serialization.DataMember]
    public bool Redirected { get; set; }

    [System.Runtime.Serialization.DataMember]
    public bool Satisfied { get; set; }

    [System.Runtime.Serialization.DataMember]
    public bool Transferred { get; set; }

    [System.Runtime.Serialization.DataMember]
    public bool Missed { get; set; }

    [System.Runtime.Serialization.DataMember]
    public int? EmployeeID { get; set; }

    [System.Runtime.Serialization.DataMember]
    public int? CRMUserID { get; set; }

    [System.Runtime.Serialization.DataMember]
    public int? QueueID { get; set; }

    [System.Runtime.Serialization.DataMember]
    public int? CommunityID { get; set; }

    [System.Runtime.Serialization.DataMember]
    public int? CallerID { get; set; }

    [System.Runtime.Serialization.DataMember]
    public System.DateTime Start { get; set; }
  }

  /// <summary>
  /// A caller known to a community, whether or not it has called.
  /// </summary>
  [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
  [System.Runtime.Serialization.DataContract(Name = "Caller", Namespace = "http://schemas.datacontract.org/2004/07/ContactCenter.Models.TalvavanObject")]
  public partial class Caller
  {
    [System.Runtime.Serialization.DataMember]
    public int ID { get; set; }

    [System.Runtime.Serialization.DataMember]
    public string Name { get; set; }

    [System.Runtime.Serialization.DataMember]
    public string CallerType { get; set; }

    [System.Runtime.Serialization.DataMember]
    public int? CommunityID { get; set; }
  }

  [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
  [System.Runtime.Serialization.DataContract(Name = "CallChannel", Namespace = "http://schemas.datacontract.org/2004/07/ContactCenter.Models.Shared.Enums")]
  public enum CallChannel : int
  {
    [System.Runtime.Serialization.EnumMember]
    Phone = 0,

    [System.Runtime.Serialization.EnumMember]
    Email = 1,

    [System.Runtime.Serialization.EnumMember]
    Chat = 2,
  }

  [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
  [System.Runtime.Serialization.DataContract(Name = "CallState", Namespace = "http://schemas.datacontract.org/2004/07/ContactCenter.Models.Shared.Enums")]
  public enum CallState : int
  {
    [System.Runtime.Serialization.EnumMember]
    Active = 0,

    [System.Runtime.Serialization.EnumMember]
    Waiting = 1,

    [System.Runtime.Serialization.EnumMember]
    Scheduled = 2,

    [System.Runtime.Serialization.EnumMember]
    Ended = 3,
  }
}
