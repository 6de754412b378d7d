/*
 * Tests RevisionPlanBLL on a new unit of work and BLL for each test, since xUnit builds a new
 * class instance per test. Helpers build a plan that passes validation, apply one change and
 * return the save messages, and read the stored plans back through GetAll.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IS.GTNExpert.BLL.Revision;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;
using Xunit;

namespace IS.GTNExpert.Tests
{
    public class RevisionPlanBLLTests
    {
        private readonly UnitOfWorkBase uow = new UnitOfWorkBase();
        private readonly Inspector inspector = new Inspector { FullName = "Иванов И. И." };
        private readonly RevisionPlanBLL bll;

        public RevisionPlanBLLTests()
        {
            bll = new RevisionPlanBLL(new List<UserRights> { new UserRights { Inspector = inspector } }, uow);
        }

        /// <summary>
        /// Year is not set here because Create already gives the current year, so the result passes
        /// validation as is.
        /// </summary>
        private RevisionPlan ValidPlan()
        {
            var plan = bll.Create(null);
            plan.ControlAuthorityName = "Инспекция";
            plan.ControlAuthorityOgrn = "1027700000000";
            plan.FunctionNumber = "10000000001";
            return plan;
        }

        /// <summary>
        /// When the change leaves the plan valid, Save stores it as well.
        /// </summary>
        private List<string> Errors(Action<RevisionPlan> change)
        {
            var plan = ValidPlan();
            change(plan);
            return bll.Save(plan).Messages;
        }

        private List<RevisionPlan> Stored()
        {
            return bll.GetAll(null).Cast<RevisionPlan>().ToList();
        }

        [Fact]
        public void CreateGivesUnsavedPlanOfCurrentUserForThisYear()
        {
            var plan = bll.Create(null);
            // Id 0 means the plan is not yet stored; the inspector must be the very instance from
            // the user rights.
            Assert.Equal(0, plan.Id);
            Assert.Same(inspector, plan.Inspector);
            Assert.Equal(DateTime.Now.Year, plan.Year);
        }

        [Fact]
        public void SaveReturnsAllErrorsOrStoresPlan()
        {
            // A plan with only an inspector lacks every required field and its Year. The messages
            // come in this fixed order, and the missing OGRN also fails the length rule.
            Assert.Equal(new[]
            {
                "Не заполнено поле Наименование контролирующего органа",
                "Не заполнено поле ОГРН контролирующего органа",
                "Не заполнено поле Номер услуги в ФРГУ",
                "ОГРН контролирующего органа должно содержать 13 символов",
                "Не заполнен Год плана."
            }, bll.Save(new RevisionPlan { Inspector = inspector }).Messages);
            // A save that returns errors must store nothing.
            Assert.Empty(Stored());
            var plan = ValidPlan();
            Assert.False(bll.Save(plan).HasError);
            Assert.Equal(new[] { plan }, Stored());
        }

        [Fact]
        public void DeleteRefusesPlanWithInspectionsAndRemovesEmptyPlan()
        {
            var full = ValidPlan();
            var empty = ValidPlan();
            bll.Save(full);
            bll.Save(empty);
            uow.Save(new Revision { RevisionPlan = full, Number = "1" });
            uow.Save(new Revision { RevisionPlan = full });
            // Both revisions count, numbered or not, and the message uses the Russian plural form
            // for two.
            var error = Assert.Throws<Exception>(() => bll.Delete(full));
            Assert.Equal("Невозможно удалить план. В плане 2 проверки.", error.Message);
            bll.Delete(empty);
            Assert.Equal(new[] { full }, Stored());
        }

        [Fact]
        public void GetAllListsNewestYearFirst()
        {
            foreach (var year in new[] { 2024, 2026, 2025 })
            {
                var plan = ValidPlan();
                plan.Year = year;
                bll.Save(plan);
            }
            Assert.Equal(new int?[] { 2026, 2025, 2024 }, Stored().Select(p => p.Year));
        }

        [Theory]
        [InlineData("20240000O1", 1)]
        [InlineData("1999999999", 1)]
        [InlineData("2030999999", 0)]
        [InlineData("   ", 0)]
        public void RegistryNumberMustBeInRange(string number, int errors)
        {
            Assert.Equal(errors, Errors(p => p.Number = number).Count);
        }

        [Fact]
        public void ApprovalNeedsNumberAndIsClearedWhileInspectionLacksOne()
        {
            // Approval without a registry number gives exactly this one error.
            Assert.Equal(new[] { "Невозможно сохранить план без номера во ФГИС ЕРП, если он утвержден прокуратурой" },
                Errors(p => p.IsApproved = true));
            var plan = ValidPlan();
            bll.Save(plan);
            // With a numberless revision in the plan, Save succeeds but sets IsApproved back to
            // false.
            uow.Save(new Revision { RevisionPlan = plan });
            plan.Number = "2026000001";
            plan.IsApproved = true;
            Assert.False(bll.Save(plan).HasError);
            Assert.False(plan.IsApproved);
        }

        [Fact]
        public void OgrnAndInspectorNameLengths()
        {
            Assert.Equal(new[] { "ОГРН контролирующего органа должно содержать 13 символов" },
                Errors(p => p.ControlAuthorityOgrn = "102770000000"));
            // The change renames the inspector held by the test class itself, which no other test
            // sees because each runs on a new instance.
            Assert.Contains("Имя инспектора должно содержать не более 128 символов.",
                Errors(p => p.Inspector.FullName = new string('И', 129)));
        }
    }
}
