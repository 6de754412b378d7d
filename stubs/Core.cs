// Stands in for the platform's core data and helpers, which this repository does not hold.
using System;
using IS.GTNExpert.Platform.Core.Data.Enum;

namespace IS.GTNExpert.Platform.Core.Data
{
    public abstract class Entity
    {
        public int Id { get; set; }
    }
    public interface IInspectorEntity
    {
        Inspector Inspector { get; set; }
    }
    public class Inspector : Entity
    {
        public string FullName { get; set; }
    }
    public class Inspectorate : Entity
    {
    }
    public class UserRights
    {
        public Inspector Inspector { get; set; }
        public Inspectorate Inspectorate { get; set; }
    }
}

namespace IS.GTNExpert.Platform.Core.Data.Enum
{
    public enum OrderType
    {
        ASC,
        DESC
    }
}

namespace IS.GTNExpert.Platform.Core.Data.Infrastructure.CrossDB
{
    public class SortingValue
    {
        public SortingValue(string field, OrderType order)
        {
            Field = field;
            Order = order;
        }
        public string Field { get; }
        public OrderType Order { get; }
    }
}

namespace IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery
{
    public class RegisterQueryParam
    {
    }
}

namespace IS.GTNExpert.Platform.Common
{
    public static class RuEndingsHelper
    {
        public static readonly string[] revisionEndings = { "проверка", "проверки", "проверок" };
        public static string getNumEnding(int number, string[] endings)
        {
            number = Math.Abs(number) % 100;
            if (number >= 11 && number <= 19)
                return endings[2];
            number %= 10;
            return number == 1 ? endings[0] : number >= 2 && number <= 4 ? endings[1] : endings[2];
        }
    }
}
