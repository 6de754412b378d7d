/*
 * Business logic for revision plans on top of the generic CRUD base. The constructor replaces the
 * delete strategy with the revision-count guard. Single-item work goes through RevisionPlanDAO,
 * while list queries use RevisionPlanViewNewDAO sorted by year. IsValidate adds field and
 * number-range checks to the base validation and may clear approval. Creation uses the current
 * user's inspector and inspectorate.
 */
using System;
using System.Collections.Generic;
using IS.GTNExpert.BLL.Revision.CreateStrategy;
using IS.GTNExpert.BLL.Revision.PrepareStrategy;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.Revision;
using IS.GTNExpert.DAL.Revision.Interface;
using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.GTNExpert.Platform.BLL.GetItemStrategy;
using IS.GTNExpert.Platform.BLL.GetItemStrategy.Interface;
using IS.GTNExpert.Platform.BLL.Infrastructure.Enum;
using IS.GTNExpert.Platform.BLL.Param;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.CrossDB;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.GTNExpert.Platform.DAL.Common;
using IS.GTNExpert.Platform.BLL.Common;

namespace IS.GTNExpert.BLL.Revision
{
    public class RevisionPlanBLL : AbstractCRUDBLL<RevisionPlan,RegisterQueryParam>
    {
        public RevisionPlanBLL(List<UserRights> userRights, UnitOfWorkBase uow) 
            : base(userRights, uow)
        {
            // The delete strategy's check depends on the DAO returned here being an
            // IRevisionPlanDAO.
            GetItemStrategyFactory()
                .ReplaceStrategy(SpecificExecuteType.Delete,
                    new RevisionPlanDeleteItemStrategy(GetCRUDDAO(), uow));

        }

        public override IAbstractDAO<RevisionPlan> GetCRUDDAO()
		{
            return GetDAOFactory().GetDAO<RevisionPlanDAO, IAbstractDAO<RevisionPlan>>();
		}

        protected override IAbstractGetAllDAO GetAllDAO()
        {
            return GetDAOFactory().GetDAO<RevisionPlanViewNewDAO, IAbstractGetAllDAO>();
        }

        protected override SortingValue DefaultSortGetAll()
        {
            // Sorts by Year descending, so the latest plan year comes first.
            return new SortingValue("Year", OrderType.DESC);
        }

        public override ValidateResult IsValidate(RevisionPlan item, BaseParamValidate baseParamValidate)
        {
            // Errors are added one after another without returning early, so every failing field
            // is reported in one result.
            var validResult = base.IsValidate(item, baseParamValidate);
            if (string.IsNullOrEmpty(item.Number) && item.IsApproved)
                validResult.AddError("Невозможно сохранить план без номера во ФГИС ЕРП, если он утвержден прокуратурой", MessageType.Error);
            if (string.IsNullOrEmpty(item.ControlAuthorityName))
                validResult.AddError("Не заполнено поле Наименование контролирующего органа", MessageType.Error);
            if (string.IsNullOrEmpty(item.ControlAuthorityOgrn))
                validResult.AddError("Не заполнено поле ОГРН контролирующего органа", MessageType.Error);
            if (string.IsNullOrEmpty(item.FunctionNumber))
                validResult.AddError("Не заполнено поле Номер услуги в ФРГУ", MessageType.Error);
            // A null FullName makes this comparison false, so only an overlong name fails. A null
            // Inspector, however, throws here.
            if (item.Inspector.FullName?.Length > 128)
                validResult.AddError("Имя инспектора должно содержать не более 128 символов.", MessageType.Error);
            if (item.ControlAuthorityName?.Length > 128)
                validResult.AddError("Наименование контролирующего органа должно содержать не более 128 символов.", MessageType.Error);
            // Unlike the length checks above, a null OGRN gives null != 13, which is true. An
            // empty or missing OGRN therefore reports both this error and the "not filled" one.
            if (item.ControlAuthorityOgrn?.Length != 13)
                validResult.AddError("ОГРН контролирующего органа должно содержать 13 символов", MessageType.Error);
            if (!item.Year.HasValue)
                validResult.AddError("Не заполнен Год плана.", MessageType.Error);
           
            // A whitespace-only Number skips the range check, although the approval check above
            // treats it as filled.
            if (!string.IsNullOrWhiteSpace(item.Number))
            {
                // For example, "2023000123" parses and lies in range, "1999999999" is below the
                // minimum, and "20A" fails TryParse.
                if (!ulong.TryParse(item.Number, out var number) || number < 2000000000 || number > 2030999999)
                {
                    validResult.AddError(
                        "Указан неверный Номер плана в ФГИС ЕРП." +
                        Environment.NewLine +
                        "Значение должно находиться в диапазоне от 2000000000 до 2030999999.",
                        MessageType.Error);
                }
            }
            // Validation has a side effect: it can set IsApproved to false on the item passed in.
            var dao = GetCRUDDAO();
            if (dao is IRevisionPlanDAO revisionPlanDAO)
            {
                // If this plan has any revision counted as numberless, approval is dropped. This
                // runs after the approved-without-number check, so that check sees the caller's
                // original IsApproved.
                var pcount = revisionPlanDAO.GetNumberlessRevisionCount(item.Id);
                if (pcount != 0)
                {
                    item.IsApproved = false;
                }
            }
            else throw new Exception("CRUDDAO не является IRevisionPlanDAO");

            return validResult;
        }

        protected override IGetItemForCreateStrategyFactory<RevisionPlan> GetCreateItemStrategyFactory(ICreateParam param)
        {
            // Passes the current user's inspector and inspectorate on to the base factory.
            return new RevisionPlanCreateStrategyFactory(uow, param, CurrentUserInspector,
                CurrentUserInspectorate);
        }
    }
}
