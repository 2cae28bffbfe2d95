namespace SelteDex.TalvavanAPIReference
{
  /// <summary>
  /// Master data of a contact centre: its employees and queues.
  /// </summary>
  [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
  [System.ServiceModel.ServiceContract(ConfigurationName = "TalvavanAPIReference.IMasterDataWCF")]
  public interface IMasterDataWCF
  {
    [System.ServiceModel.OperationContract]
    Employee[] GetEmployees(int contactCenterID, int? employeeID, bool includeDeleted, string name, int? roleID, int? queueID);

    [System.ServiceModel.OperationContract]
    Queue[] GetQueues(int contactCenterID, int? queueID, bool includeDeleted, string name, int? employeeID);
  }

  [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
  public partial class MasterDataWCFClient : System.ServiceModel.ClientBase<IMasterDataWCF>, IMasterDataWCF
  {
    public MasterDataWCFClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
        base(binding, remoteAddress)
    {
    }

    public Employee[] GetEmployees(int contactCenterID, int? employeeID, bool includeDeleted, string name, int? roleID, int? queueID)
    {
      return Channel.GetEmployees(contactCenterID, employeeID, includeDeleted, name, roleID, queueID);
    }

    public Queue[] GetQueues(int contactCenterID, int? queueID, bool includeDeleted, string name, int? employeeID)
    {
      return Channel.GetQueues(contactCenterID, queueID, includeDeleted, name, employeeID);
    }
  }

  [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
  [System.Runtime.Serialization.DataContract(Name = "Employee", Namespace = "http://schemas.datacontract.org/2004/07/ContactCenter.Models.TalvavanObject")]
  public partial class Employee
  {
    [System.Runtime.Serialization.DataMember]
    public int ID { get; set; }

    [System.Runtime.Serialization.DataMember]
    public Tag Tag { get; set; }

    [System.Runtime.Serialization.DataMember]
    public int TALVAVANRoleID { get; set; }
  }

  [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
  [System.Runtime.Serialization.DataContract(Name = "Queue", Namespace = "http://schemas.datacontract.org/2004/07/ContactCenter.Models.TalvavanObject")]
  public partial class Queue
  {
    [System.Runtime.Serialization.DataMember]
    public int ID { get; set; }

    [System.Runtime.Serialization.DataMember]
    public Tag Tag { get; set; }
  }

  [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
  [System.Runtime.Serialization.DataContract(Name = "Tag", Namespace = "http://schemas.datacontract.org/2004/07/ContactCenter.Models.TalvavanObject")]
  public partial class Tag
  {
    [System.Runtime.Serialization.DataMember]
    public string Name { get; set; }
  }
}
