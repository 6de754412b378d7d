// Stands in for the platform's data access, which this repository does not hold: an in-memory unit of work in place of the database session.
using System;
using System.Collections.Generic;
using System.Linq;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.CrossDB;

namespace IS.GTNExpert.Platform.DAL.Common
{
    public class UnitOfWorkBase
    {
        private readonly List<Entity> entities = new List<Entity>();
        private int lastId;
        public List<T> Query<T>() where T : Entity
        {
            return entities.OfType<T>().ToList();
        }
        public void Save(Entity item)
        {
            if (item.Id == 0)
            {
                item.Id = ++lastId;
                entities.Add(item);
            }
        }
        public void Delete(Entity item)
        {
            entities.Remove(item);
        }
    }
    public interface IAbstractDAO<T>
    {
        void Save(T item);
        void Delete(T item);
    }
    public interface IAbstractGetAllDAO
    {
        IEnumerable<object> GetAll(SortingValue sort);
    }
    public class DAOFactory
    {
        private readonly UnitOfWorkBase uow;
        public DAOFactory(UnitOfWorkBase uow)
        {
            this.uow = uow;
        }
        public TInterface GetDAO<TDAO, TInterface>() where TDAO : TInterface
        {
            return (TInterface)Activator.CreateInstance(typeof(TDAO), uow);
        }
    }
}
