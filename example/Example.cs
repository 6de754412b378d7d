/*
 * Drives the revision plan business layer end to end on one unit of work and prints each result.
 * Three plans are created and saved, a revision is linked to the first, deleting the first two is
 * tried, and the remaining plans are listed.
 */
#:project ../src/Revision.csproj
using IS.GTNExpert.BLL.Revision;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

var uow = new UnitOfWorkBase();
var inspector = new Inspector { FullName = "Иванов И. И." };
var bll = new RevisionPlanBLL(new List<UserRights> { new UserRights { Inspector = inspector } }, uow);
var plans = new List<RevisionPlan>();
// The years are out of order, so the final listing shows the sort order rather than insertion
// order.
foreach (var year in new[] { 2024, 2026, 2025 })
{
    var plan = bll.Create(null);
    Console.WriteLine($"Create: {plan.Year}, {plan.Inspector.FullName}");
    plan.Year = year;
    plan.ControlAuthorityName = "Инспекция";
    plan.ControlAuthorityOgrn = "1027700000000";
    // Only the first plan is saved once before FunctionNumber is set, printing the validation
    // messages its absence causes.
    if (plans.Count == 0)
        Console.WriteLine("Save: " + string.Join("; ", bll.Save(plan).Messages));
    plan.FunctionNumber = "10000000001";
    Console.WriteLine($"Save: error {bll.Save(plan).HasError}, id {plan.Id}");
    plans.Add(plan);
}
// The linked revision makes deleting the first plan fail, so the catch below prints that error.
uow.Save(new Revision { RevisionPlan = plans[0] });
foreach (var plan in plans.Take(2))
{
    try
    {
        bll.Delete(plan);
        Console.WriteLine($"Delete {plan.Id}: done");
    }
    catch (Exception e)
    {
        Console.WriteLine($"Delete {plan.Id}: {e.Message}");
    }
}
foreach (RevisionPlan plan in bll.GetAll(null))
    Console.WriteLine($"GetAll: {plan.Id}, {plan.Year}");
