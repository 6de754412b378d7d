/*
 * Guards deletion of a revision plan. Before the base step runs, it reads the plan's revision
 * count through IRevisionPlanDAO, and any nonzero count aborts with an exception whose message
 * gives the count with a matching Russian noun ending.
 */
using System;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.Revision.Interface;
using IS.GTNExpert.Platform.BLL.GetItemStrategy;
using IS.GTNExpert.Platform.Common;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.BLL.Revision.PrepareStrategy
{
    public class RevisionPlanDeleteItemStrategy : DeleteItemStrategy<RevisionPlan>
    {
        public RevisionPlanDeleteItemStrategy(IAbstractDAO<RevisionPlan> dao, UnitOfWorkBase uow) : base(dao, uow)
        {
        }

        protected override RevisionPlan CreateItem(RevisionPlan item)
        {
            // Any DAO that is not an IRevisionPlanDAO throws, so the plan is not deleted without
            // the count check.
            if (dao is IRevisionPlanDAO revisionPlanDAO)
            {
                var pcount = revisionPlanDAO.GetRevisionCount(item.Id);
                if (pcount != 0)
                {
                    throw new Exception(string.Format("Невозможно удалить план. В плане {0} {1}.", pcount,
                        RuEndingsHelper
                            .getNumEnding(pcount, RuEndingsHelper.revisionEndings)));
                }
            }
            else throw new Exception("CRUDDAO не является IRevisionPlanDAO");
            // Reached only when the plan holds zero revisions.
            return base.CreateItem(item);
        }
    }
}
