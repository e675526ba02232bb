/*
 * Declares an empty model class; its instances carry no data.
 */
namespace braberio.Models
{
    public class t_budget_expenditure_from_revenue_detail
    {
    }
}
