/*
 * A revision of one plan; a null or empty Number counts as numberless.
 */
using IS.GTNExpert.Platform.Core.Data;

namespace IS.GTNExpert.Core.Data
{
    public class Revision : Entity
    {
        public RevisionPlan RevisionPlan { get; set; }
        public string Number { get; set; }
    }
}
