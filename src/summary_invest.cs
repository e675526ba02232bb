/*
 * Nested report shapes for investment summaries. The nesting runs from a root to years, plans,
 * projects and faculties, and each faculty splits its items into asset and construct lists. Every
 * level inherits summary_invest_initial, so each node, from the root down to a single item, can
 * carry its own price and budget amounts. summary_invest_search holds the filter ids, text and
 * flags. summary_invest_data_initial adds display names and a year number to those same fields.
 */
using braberio.Models;
using System;
using System.Collections.Generic;
using static braberio.Services.Postgres_Connect;

/// <summary>
/// Root of the tree, and its inherited amounts can hold totals across all years.
/// </summary>
public class summary_invest : summary_invest_initial
{
    public List<summary_invest_year> years { get; set; }
}

public class summary_invest_year : summary_invest_initial
{
    public Guid? budget_year_uid { get; set; }
    public string budget_year_name_th { get; set; }
    public List<summary_invest_plan> plans { get; set; }

}

public class summary_invest_plan : summary_invest_initial
{
    public Guid? budget_plan_uid { get; set; }
    public string budget_plan_name_th { get; set; }
    public List<summary_invest_project> projects { get; set; }
}

public class summary_invest_project : summary_invest_initial
{
    public Guid? budget_project_uid { get; set; }
    public string budget_project_name_th { get; set; }
    /// <summary>
    /// The property keeps the spelling facultys, so anything that binds or serializes by name must
    /// use it.
    /// </summary>
    public List<summary_invest_faculty> facultys { get; set; }
}

public class summary_invest_faculty : summary_invest_initial
{
    public Guid? faculty_uid { get; set; }
    public string faculty_name_th { get; set; }

    /// <summary>
    /// Asset and construct items share the summary_invest_list type and are told apart only by
    /// which list holds them.
    /// </summary>
    public List<summary_invest_list> asset_lists { get; set; }

    public List<summary_invest_list> construct_lists { get; set; }
}

/// <summary>
/// A single item, the leaf of the tree. It gets its unit_price, total and budget amounts from
/// summary_invest_initial.
/// </summary>
public class summary_invest_list : summary_invest_initial
{
    public Guid? invest_asset_approve_uid { get; set; }
    public Guid? invest_construct_approve_uid { get; set; }
    public Guid? key_uid { get; set; }
    public Guid? key_request_uid { get; set; }
    public string list_name { get; set; }
    public string unit_name { get; set; }
    public string seller { get; set; }
    public string file { get; set; }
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

/// <summary>
/// Every criterion is nullable, so any of them can be left unset in a request.
/// </summary>
public class summary_invest_search
{
    public Guid? budget_year_uid { get; set; }
    public Guid? budget_project_uid { get; set; }
    public Guid? budget_plan_uid { get; set; }
    public Guid? faculty_uid { get; set; }
    public string list_name { get; set; }
    public string petitioner_full_name { get; set; }
    public bool? is_asset { get; set; }
    public bool? is_construct { get; set; }
    public bool? is_approve { get; set; }
}

/// <summary>
/// Extends the search fields, so one object carries both the ids and the display names of the year,
/// plan, project and faculty.
/// </summary>
public class summary_invest_data_initial : summary_invest_search
{
    public int? budget_year_number { get; set; }
    public string budget_year_name_th { get; set; }
    public string budget_project_name_th { get; set; }
    public string budget_plan_name_th { get; set; }
    public string faculty_name_th { get; set; }
}

/// <summary>
/// Seven nullable amounts: a general set, an asset set and a construct set. Because they are
/// nullable, a missing amount stays null rather than zero, and code that sums them must handle
/// null.
/// </summary>
public class summary_invest_initial
{
    public decimal? unit_price { get; set; }
    public decimal? total { get; set; }
    public decimal? total_budget { get; set; }

    public decimal? asset_unit_price { get; set; }
    public decimal? asset_total_budget { get; set; }

    public decimal? construct_unit_price { get; set; }
    public decimal? construct_total_budget { get; set; }
}
