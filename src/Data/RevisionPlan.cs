/*
 * A revision plan owned by an inspector. The tests expect saving to require Year, the authority
 * name, a 13-character OGRN and FunctionNumber.
 */
using IS.GTNExpert.Platform.Core.Data;

namespace IS.GTNExpert.Core.Data
{
    public class RevisionPlan : Entity, IInspectorEntity
    {
        /// <summary>
        /// Nullable, so a plan built without Create has no year and fails the save check.
        /// </summary>
        public int? Year { get; set; }
        public string Number { get; set; }
        public bool IsApproved { get; set; }
        public string ControlAuthorityName { get; set; }
        public string ControlAuthorityOgrn { get; set; }
        public string FunctionNumber { get; set; }
        public Inspector Inspector { get; set; }
    }
}
