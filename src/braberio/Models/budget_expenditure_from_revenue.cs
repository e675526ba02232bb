/*
 * A budget expenditure report record, meant to be keyed by budget_expenditure_from_revenue_uid. It
 * holds descriptive text fields, a revenue estimate, a version timestamp, a list of detail rows
 * and twelve numbered totals. Every value is nullable, so a partly filled record can still be
 * bound or serialized.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace braberio.Models
{
    public class budget_expenditure_from_revenue
    {
        /// <summary>
        /// Key marks this nullable Guid as the entity's primary key for data annotation consumers.
        /// </summary>
        [Key]
        public Guid? budget_expenditure_from_revenue_uid { get; set; }
        public string academic_year_name_th { get; set; }
        public string start_and_end_date_report { get; set; }
        public string education_level_and_year { get; set; }
        public string faculty_name_th { get; set; }
        public string agency_name_th { get; set; }
        public string branch_name_th { get; set; }
        public string curriculum_name_th { get; set; }
        /// <summary>
        /// This is a double while sum_1 to sum_12 are decimal, so arithmetic that mixes them needs
        /// an explicit conversion.
        /// </summary>
        public double? set_revenue_estimates { get; set; }
        public DateTime? version { get; set; }
        public List<t_budget_expenditure_from_revenue_detail> budget_expenditure_from_revenue_details { get; set; }
        public decimal? sum_1 { get; set; }
        public decimal? sum_2 { get; set; }
        public decimal? sum_3 { get; set; }
        public decimal? sum_4 { get; set; }
        public decimal? sum_5 { get; set; }
        public decimal? sum_6 { get; set; }
        public decimal? sum_7 { get; set; }
        public decimal? sum_8 { get; set; }
        public decimal? sum_9 { get; set; }
        public decimal? sum_10 { get; set; }
        public decimal? sum_11 { get; set; }
        public decimal? sum_12 { get; set; }
    }
}
