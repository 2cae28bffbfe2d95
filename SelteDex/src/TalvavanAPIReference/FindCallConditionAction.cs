namespace SelteDex.TalvavanAPIReference
{
  [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
  [System.Runtime.Serialization.DataContract(Name = "FindCallConditionAction", Namespace = "http://schemas.datacontract.org/2004/07/ContactCenter.Models.Shared.Enums")]
  public enum FindCallConditionAction : int
  {
    [System.Runtime.Serialization.EnumMember]
    Only = 0,

    [System.Runtime.Serialization.EnumMember]
    Include = 1,

    [System.Runtime.Serialization.EnumMember]
    Exclude = 2,
  }
}
