// Stands in for the platform's business layer, which this repository does not hold.
using System.Collections.Generic;
using IS.GTNExpert.Platform.BLL.Common;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.GTNExpert.Platform.BLL.GetItemStrategy;
using IS.GTNExpert.Platform.BLL.GetItemStrategy.Interface;
using IS.GTNExpert.Platform.BLL.Infrastructure.Enum;
using IS.GTNExpert.Platform.BLL.Param;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.CrossDB;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.Platform.BLL.Infrastructure.Enum
{
    public enum SpecificExecuteType
    {
        Delete
    }
    public enum MessageType
    {
        Error
    }
}

namespace IS.GTNExpert.Platform.BLL.Param
{
    public class BaseParamValidate
    {
    }
}

namespace IS.GTNExpert.Platform.BLL.Common
{
    public class ValidateResult
    {
        public List<string> Messages { get; } = new List<string>();
        public bool HasError => Messages.Count > 0;
        public void AddError(string message, MessageType type)
        {
            Messages.Add(message);
        }
    }
}

namespace IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface
{
    public interface ICreateParam
    {
    }
}

namespace IS.GTNExpert.Platform.BLL.CreateItemStrategy
{
    public interface IGetItemForCreateStrategy<T>
    {
        T Get();
    }
    public interface IGetItemForCreateStrategyFactory<T>
    {
        T GetItem();
    }
    public abstract class GetItemForCreateStrategyFactory<T> : IGetItemForCreateStrategyFactory<T> where T : IInspectorEntity
    {
        protected UnitOfWorkBase uow;
        protected ICreateParam param;
        private readonly Inspector inspector;
        protected GetItemForCreateStrategyFactory(UnitOfWorkBase uow, ICreateParam param, Inspector inspector, Inspectorate inspectorate)
        {
            this.uow = uow;
            this.param = param;
            this.inspector = inspector;
        }
        protected abstract IGetItemForCreateStrategy<T> GetStrategy();
        public T GetItem()
        {
            var item = GetStrategy().Get();
            item.Inspector = inspector;
            return item;
        }
    }
}

namespace IS.GTNExpert.Platform.BLL.CreateItemStrategy.Strategies
{
    public class DefaultItemStrategy<T> : IGetItemForCreateStrategy<T> where T : new()
    {
        public DefaultItemStrategy(UnitOfWorkBase uow, ICreateParam createParam)
        {
        }
        public virtual T Get()
        {
            return new T();
        }
    }
}

namespace IS.GTNExpert.Platform.BLL.GetItemStrategy.Interface
{
    public interface IGetItemStrategy<T>
    {
        T GetItem(T item);
    }
}

namespace IS.GTNExpert.Platform.BLL.GetItemStrategy
{
    public class DeleteItemStrategy<T> : IGetItemStrategy<T>
    {
        protected IAbstractDAO<T> dao;
        public DeleteItemStrategy(IAbstractDAO<T> dao, UnitOfWorkBase uow)
        {
            this.dao = dao;
        }
        public T GetItem(T item)
        {
            return CreateItem(item);
        }
        protected virtual T CreateItem(T item)
        {
            dao.Delete(item);
            return item;
        }
    }
    public class ItemStrategyFactory<T>
    {
        private readonly Dictionary<SpecificExecuteType, IGetItemStrategy<T>> strategies = new();
        public ItemStrategyFactory(IAbstractDAO<T> dao, UnitOfWorkBase uow)
        {
            strategies[SpecificExecuteType.Delete] = new DeleteItemStrategy<T>(dao, uow);
        }
        public IGetItemStrategy<T> GetStrategy(SpecificExecuteType type)
        {
            return strategies[type];
        }
        public void ReplaceStrategy(SpecificExecuteType type, IGetItemStrategy<T> strategy)
        {
            strategies[type] = strategy;
        }
    }
}

namespace IS.GTNExpert.Platform.BLL
{
    public abstract class AbstractCRUDBLL<T, TQueryParam>
    {
        protected UnitOfWorkBase uow;
        private readonly DAOFactory daoFactory;
        private readonly ItemStrategyFactory<T> itemStrategyFactory;
        protected AbstractCRUDBLL(List<UserRights> userRights, UnitOfWorkBase uow)
        {
            this.uow = uow;
            daoFactory = new DAOFactory(uow);
            CurrentUserInspector = userRights[0].Inspector;
            CurrentUserInspectorate = userRights[0].Inspectorate;
            itemStrategyFactory = new ItemStrategyFactory<T>(GetCRUDDAO(), uow);
        }
        protected Inspector CurrentUserInspector { get; }
        protected Inspectorate CurrentUserInspectorate { get; }
        protected DAOFactory GetDAOFactory()
        {
            return daoFactory;
        }
        protected ItemStrategyFactory<T> GetItemStrategyFactory()
        {
            return itemStrategyFactory;
        }
        public abstract IAbstractDAO<T> GetCRUDDAO();
        protected abstract IAbstractGetAllDAO GetAllDAO();
        protected abstract SortingValue DefaultSortGetAll();
        protected abstract IGetItemForCreateStrategyFactory<T> GetCreateItemStrategyFactory(ICreateParam param);
        public virtual ValidateResult IsValidate(T item, BaseParamValidate baseParamValidate)
        {
            return new ValidateResult();
        }
        public T Create(ICreateParam param)
        {
            return GetCreateItemStrategyFactory(param).GetItem();
        }
        public ValidateResult Save(T item)
        {
            var result = IsValidate(item, new BaseParamValidate());
            if (!result.HasError)
                GetCRUDDAO().Save(item);
            return result;
        }
        public T Delete(T item)
        {
            return itemStrategyFactory.GetStrategy(SpecificExecuteType.Delete).GetItem(item);
        }
        public IEnumerable<object> GetAll(TQueryParam param)
        {
            return GetAllDAO().GetAll(DefaultSortGetAll());
        }
    }
}
