/*
 * Lists every plan sorted by the RevisionPlan property named in the sort value, whose value is
 * read by reflection for each plan.
 */
using System.Collections.Generic;
using System.Linq;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.CrossDB;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.DAL.Revision
{
    public class RevisionPlanViewNewDAO : IAbstractGetAllDAO
    {
        protected UnitOfWorkBase uow;

        public RevisionPlanViewNewDAO(UnitOfWorkBase uow)
        {
            this.uow = uow;
        }

        public IEnumerable<object> GetAll(SortingValue sort)
        {
            var field = typeof(RevisionPlan).GetProperty(sort.Field);
            var plans = uow.Query<RevisionPlan>();
            // Any order other than ASC sorts descending. Keys are compared as objects, so Year
            // values 2024, 2026, 2025 sorted DESC come out as 2026, 2025, 2024. The sort runs only
            // when the result is enumerated.
            return sort.Order == OrderType.ASC
                ? plans.OrderBy(field.GetValue)
                : plans.OrderByDescending(field.GetValue);
        }
    }
}
