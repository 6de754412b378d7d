/*
 * Stores and removes plans through the shared unit of work. It also counts the revisions of one
 * plan, either all of them or only those without a number, by querying every Revision and matching
 * its plan's Id.
 */
using System.Linq;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.Revision.Interface;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.DAL.Revision
{
    public class RevisionPlanDAO : IAbstractDAO<RevisionPlan>, IRevisionPlanDAO
    {
        protected UnitOfWorkBase uow;

        public RevisionPlanDAO(UnitOfWorkBase uow)
        {
            this.uow = uow;
        }

        public void Save(RevisionPlan item)
        {
            uow.Save(item);
        }

        public void Delete(RevisionPlan item)
        {
            uow.Delete(item);
        }

        public int GetRevisionCount(int planId)
        {
            return uow.Query<Core.Data.Revision>().Count(r => r.RevisionPlan.Id == planId);
        }

        public int GetNumberlessRevisionCount(int planId)
        {
            // Null and empty numbers count as numberless; a whitespace-only number does not.
            return uow.Query<Core.Data.Revision>()
                .Count(r => r.RevisionPlan.Id == planId && string.IsNullOrEmpty(r.Number));
        }
    }
}
