/*
 * Static lookups that run parameterised queries through Query and DB and turn the result rows into
 * ListItem lists for combo boxes, or into single scalar values. Each list method builds a Query,
 * adds any @ parameters, reads a DataView with DB.ExecuteReader, and copies autoid (or topsiteid)
 * into ListItem.id as a string and a text column into title. It then disposes the view. Rows come
 * back in the query's sort order, by url or name, except in TopsitesBySite, which has no order
 * clause. A query with no rows gives an empty list, except in the TopsiteCategories overloads,
 * which add placeholder entries of their own.
 */
using System.Data;
using System.Collections;

namespace BelvoLor
{
	class Data
	{
		public Data()
		{
		}

        /// <summary>
        /// Looks up the returnid stored in tbl_Results for one site and topsite pair. When
        /// DB.ExecuteScalar yields null, the result is an empty string, so callers can compare
        /// against "" directly. Any other value goes through ToString, so a stored 42 becomes "42".
        /// </summary>
        static public string SubmittedSiteReturnedId(int siteid, int topsiteid)
        {
            Query q = new Query();
            q.command = "select returnid from tbl_Results where siteid=@siteid and topsiteid=@topsiteid";
            q.AddParameter("@siteid", siteid);
            q.AddParameter("@topsiteid", topsiteid);

            object result = DB.ExecuteScalar(q);
            if (result == null)
                return "";
            else
                return result.ToString();
        }
        /// <summary>
        /// Returns the username column of the tbl_Sites row with that autoid; the direct cast
        /// requires the scalar to be a string or null.
        /// </summary>
        static public string SiteUsername(int siteid)
        {
            Query q = new Query();
            q.command = "select username from tbl_Sites where autoid=@siteid";
            q.AddParameter("@siteid", siteid);

            return (string) DB.ExecuteScalar(q);
        }
        /// <summary>
        /// Lists every site across all groups, ordered by url, with autoid as the id and the url as
        /// the title.
        /// </summary>
        static public ArrayList Sites()
        {
            Query q = new Query();
            q.command = "select autoid, url from tbl_Sites order by url";

            DataView dv = DB.ExecuteReader(q);

            ArrayList a = new ArrayList();
            if (dv != null && dv.Count > 0)
            {
                foreach (DataRowView row in dv)
                {
                    ListItem item = new ListItem();
                    // The unboxing cast requires autoid to come back as a 32-bit integer; any
                    // other numeric type throws InvalidCastException.
                    item.id = ((int)row["autoid"]).ToString();
                    item.title = (string)row["url"];
                    a.Add(item);
                }
            }
            dv.Dispose();
            return a;
        }
        static public ArrayList Sites(int groupid)
        {
            Query q = new Query();
            q.command = "select autoid, url from tbl_Sites where groupid=@groupid order by url";
            q.AddParameter("@groupid", groupid);

            DataView dv = DB.ExecuteReader(q);

            ArrayList a = new ArrayList();
            if (dv != null && dv.Count > 0)
            {
                foreach (DataRowView row in dv)
                {
                    ListItem item = new ListItem();
                    item.id = ((int)row["autoid"]).ToString();
                    item.title = (string)row["url"];
                    a.Add(item);
                }
            }
            dv.Dispose();
            return a;
        }

        /// <summary>
        /// Reads the site groups from tbl_SitesGroups ordered by name; the name column becomes the
        /// title shown in combo boxes.
        /// </summary>
        static public ArrayList Groups()
        {
            Query q = new Query();
            q.command = "select autoid, name from tbl_SitesGroups order by name";

            DataView dv = DB.ExecuteReader(q);

            ArrayList a = new ArrayList();
            if (dv != null && dv.Count > 0)
            {
                foreach (DataRowView row in dv)
                {
                    ListItem item = new ListItem();
                    item.id = ((int)row["autoid"]).ToString();
                    item.title = (string)row["name"];
                    a.Add(item);
                }
            }
            dv.Dispose();
            return a;
        }
        /// <summary>
        /// Reads the topsite groups from tbl_TopsitesGroups in the same way.
        /// </summary>
        static public ArrayList TopsitesGroups()
        {
            Query q = new Query();
            q.command = "select autoid, name from tbl_TopsitesGroups order by name";

            DataView dv = DB.ExecuteReader(q);

            ArrayList a = new ArrayList();
            if (dv != null && dv.Count > 0)
            {
                foreach (DataRowView row in dv)
                {
                    ListItem item = new ListItem();
                    item.id = ((int)row["autoid"]).ToString();
                    item.title = (string)row["name"];
                    a.Add(item);
                }
            }
            dv.Dispose();
            return a;
        }
        /// <summary>
        /// Lists all topsites ordered by url, without the type column.
        /// </summary>
        static public ArrayList Topsites()
        {
            Query q = new Query();
            q.command = "select autoid, url from tbl_Topsites order by url";

            DataView dv = DB.ExecuteReader(q);

            ArrayList a = new ArrayList();
            if (dv != null && dv.Count > 0)
            {
                foreach (DataRowView row in dv)
                {
                    ListItem item = new ListItem();
                    item.id = ((int)row["autoid"]).ToString();
                    item.title = (string)row["url"];
                    a.Add(item);
                }
            }
            dv.Dispose();
            return a;
        }
        /// <summary>
        /// Unlike Topsites(), this overload also reads the type column into ListItem.script, so
        /// callers get each topsite's type alongside its id and url. Square brackets quote the
        /// column names in the SQL.
        /// </summary>
        static public ArrayList Topsites(int groupid)
        {
            Query q = new Query();
            q.command = "select [autoid], [url], [type] from tbl_Topsites where groupid=@groupid order by url";
            q.AddParameter("@groupid", groupid);

            DataView dv = DB.ExecuteReader(q);

            ArrayList a = new ArrayList();
            if (dv != null && dv.Count > 0)
            {
                foreach (DataRowView row in dv)
                {
                    ListItem item = new ListItem();
                    item.id = ((int)row["autoid"]).ToString();
                    item.title = (string)row["url"];
                    item.script = (int)row["type"];
                    a.Add(item);
                }
            }
            dv.Dispose();
            return a;
        }
        /// <summary>
        /// Joins tbl_Results to tbl_Topsites to list the topsites that have a result row for this
        /// site. Here the id is the topsiteid from tbl_Results, not a results row id, and script
        /// carries the topsite's type. With no order clause, the rows come in whatever order the
        /// database returns.
        /// </summary>
        static public ArrayList TopsitesBySite(int siteid)
        {
            Query q = new Query();
            q.command = "select [topsiteid], [url], [type] from tbl_Results inner join tbl_Topsites on tbl_Topsites.autoid=tbl_Results.topsiteid where siteid=@siteid";
            q.AddParameter("@siteid", siteid);

            DataView dv = DB.ExecuteReader(q);

            ArrayList a = new ArrayList();
            if (dv != null && dv.Count > 0)
            {
                foreach (DataRowView row in dv)
                {
                    ListItem item = new ListItem();
                    item.id = ((int)row["topsiteid"]).ToString();
                    item.title = (string)row["url"];
                    item.script = (int)row["type"];

                    a.Add(item);
                }
            }
            dv.Dispose();
            return a;
        }

        /// <summary>
        /// Lists one topsite's categories ordered by text. When the query returns no rows, the list
        /// holds a single placeholder with id "0" and title "No categories", so a bound combo box
        /// still has one entry.
        /// </summary>
        static public ArrayList TopsiteCategories(int id)
        {
            Query q = new Query();
            q.command = "select autoid, categorytext from tbl_TopsitesCategories where topsiteid=@id order by categorytext";

            q.AddParameter("@id", id);

            DataView dv = DB.ExecuteReader(q);

            ArrayList a = new ArrayList();
            if (dv != null && dv.Count > 0)
            {

                foreach (DataRowView row in dv)
                {
                    ListItem item = new ListItem();
                    item.id = ((int)row["autoid"]).ToString();
                    item.title = (string)row["categorytext"];
                    a.Add(item);
                }
            }
            else
            {
                ListItem item = new ListItem();
                item.id = "0";
                item.title = "No categories";
                a.Add(item);
            }
            dv.Dispose();
            return a;
        }
        /// <summary>
        /// The result always begins with the exclusion entry at index 0 with id "0", followed by
        /// the topsite's categories in text order. A topsite with three categories therefore yields
        /// four items.
        /// </summary>
        static public ArrayList TopsiteCategories(int id, bool exclude)
        {
            Query q = new Query();
            q.command = "select autoid, categorytext from tbl_TopsitesCategories where topsiteid=@id order by categorytext";

            q.AddParameter("@id", id);

            DataView dv = DB.ExecuteReader(q);

            ArrayList a = new ArrayList();

            ListItem excludeItem = new ListItem();
            excludeItem.id = "0";
            excludeItem.title = "Exlude this site";
            a.Add(excludeItem);

            if (dv != null && dv.Count > 0)
            {
                foreach (DataRowView row in dv)
                {
                    ListItem item = new ListItem();
                    item.id = ((int)row["autoid"]).ToString();
                    item.title = (string)row["categorytext"];
                    a.Add(item);
                }
            }
            else
            {
                ListItem item = new ListItem();
                item.id = "0";
                item.title = "No categories";
            }
            dv.Dispose();
            return a;
        }
    }
}
