/*
 * Supplies the create path for revision plans. The factory hands out a RevisionPlanItemStrategy,
 * whose Get takes the item built by the default strategy and sets its Year to the current year
 * before returning it.
 */
using System;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy.Strategies;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.BLL.Revision.CreateStrategy
{
    public class RevisionPlanCreateStrategyFactory : GetItemForCreateStrategyFactory<RevisionPlan>
    {
        public RevisionPlanCreateStrategyFactory(UnitOfWorkBase uow, ICreateParam param, Inspector inspector, Inspectorate inspectorate) 
            : base(uow, param, inspector, inspectorate)
        {
        }

        /// <summary>
        /// Inspector and inspectorate reach only the base constructor; the returned strategy
        /// receives just the unit of work and the create parameter.
        /// </summary>
        protected override IGetItemForCreateStrategy<RevisionPlan> GetStrategy()
        {
            return new RevisionPlanItemStrategy(uow, param);
        }
    }

    public class RevisionPlanItemStrategy : DefaultItemStrategy<RevisionPlan>
    {
        public RevisionPlanItemStrategy(UnitOfWorkBase uow, ICreateParam createParam)
            : base(uow, createParam)
        {
        }

        public override RevisionPlan Get()
        {
            var result = base.Get();
            // Uses the local clock, so a plan created on 31 December gets that year and one
            // created a day later gets the next.
            result.Year = DateTime.Now.Year;
            return result;
        }
    }
}
