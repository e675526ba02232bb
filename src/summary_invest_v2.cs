/*
 * A flatter version of the investment summary shapes. Plans hold their asset and construct item
 * lists directly, with no project or faculty levels in between. Project and faculty ids and names
 * move onto each item instead. Every class still inherits summary_invest_initial's amounts.
 */
using braberio.Models;
using System;
using System.Collections.Generic;
using static braberio.Services.Postgres_Connect;

public class summary_invest_v2 : summary_invest_initial
{
    public List<summary_invest_year_v2> years { get; set; }
}

public class summary_invest_year_v2 : summary_invest_initial
{
    public Guid? budget_year_uid { get; set; }
    public string budget_year_name_th { get; set; }
    public List<summary_invest_plan_v2> plans { get; set; }
}

public class summary_invest_plan_v2 : summary_invest_initial
{
    public Guid? budget_plan_uid { get; set; }
    public string budget_plan_name_th { get; set; }
    /// <summary>
    /// Items sit directly under the plan, so one plan's list can mix items from several projects
    /// and faculties.
    /// </summary>
    public List<summary_invest_list_v2> asset_lists { get; set; }
    public List<summary_invest_list_v2> construct_lists { get; set; }
}

public class summary_invest_list_v2 : summary_invest_initial
{
    /// <summary>
    /// These fields take the place of the project and faculty nodes, letting each item carry its
    /// own grouping keys.
    /// </summary>
    public Guid? budget_project_uid { get; set; }
    public Guid? faculty_uid { get; set; }
    public string budget_project_name_th { get; set; }
    public string faculty_name_th { get; set; }
    public Guid? invest_asset_approve_uid { get; set; }
    public Guid? invest_construct_approve_uid { get; set; }
    public Guid? key_uid { get; set; }
    public Guid? key_request_uid { get; set; }
    public string list_name { get; set; }
    public string unit_name { get; set; }
    public string seller { get; set; }
    /// <summary>
    /// seller2 and file2 sit beside seller and file, so each item can hold two of each.
    /// </summary>
    public string seller2 { get; set; }
    public string file { get; set; }
    public string file2 { get; set; }
    public int? row_order { get; set; }
    public int? step_order { get; set; }
    public int? amount { get; set; }
    public bool? is_from_reject { get; set; }
    public bool? is_edit { get; set; }
    public bool? is_approve { get; set; }
    public string approve_name { get; set; }
    public string petitioner_full_name { get; set; }
    public string phone_number { get; set; }
}
