using System;
using System.Collections.Generic;
using System.Linq;

namespace WelviTix
{
    /// <summary>
    /// A scenario of the survey (a native "version"): the questions, responses, routings and
    /// resources it holds.
    /// </summary>
    internal partial class Scenario : RecordEntity, IScenario
    {
        internal unsafe CVersion* version;

        public unsafe Scenario(IContext context, CQuestionnaire* questionnaire, CVersion* version) : base(context, questionnaire, version)
        {
            this.version = version;
        }

        private VersionModel Model
        {
            get { return (VersionModel)Record; }
        }

        public virtual string Name
        {
            get { return Model.Name; }
        }

        public virtual string Description
        {
            get { return Model.Description; }
            set { Model.Description = value; }
        }

        /// <summary>
        /// An empty name, or one that another scenario not deleted has, is refused.
        /// </summary>
        public virtual IMethodResult SetName(string name)
        {
            MethodResult result = new MethodResult();
            VersionModel other = Survey.Scenario(name);
            if (name.Length == 0 || other != null && other != Model)
            {
                result.Success = false;
                result.Error = new Error { Type = name.Length == 0 ? ErrorType.InvalidScenarioName : ErrorType.NonUniqueScenarioName };
                return result;
            }
            Model.Name = name;
            return result;
        }

        public virtual bool AddEntity(ScenarioEntityType type, int id)
        {
            return Model.AddEntity(type, id);
        }

        public virtual bool RemoveEntity(ScenarioEntityType type, int id)
        {
            return Model.Entities.Remove((type, id));
        }

        public virtual IEnumerable<IScenarioEntity> GetEntities()
        {
            return Model.Entities.Select(x => new ScenarioEntity { Type = x.Type, Id = x.Id }).ToList();
        }

        /// <summary>
        /// An entity as the scenario held it when it was asked.
        /// </summary>
        private class ScenarioEntity : IScenarioEntity
        {
            public ScenarioEntityType Type { get; set; }

            public int Id { get; set; }
        }
    }
}
