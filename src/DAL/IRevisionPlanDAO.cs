/*
 * Counts the revisions of one plan, either all of them or only the numberless ones, looked up by
 * plan Id.
 */
namespace IS.GTNExpert.DAL.Revision.Interface
{
    public interface IRevisionPlanDAO
    {
        int GetRevisionCount(int planId);
        int GetNumberlessRevisionCount(int planId);
    }
}
