/*
 * Data-access layer over a SQL Server database of papers, paper packages (pkg), users, customers,
 * categories and csn registrations, with one public method per query or statement. Each public
 * method opens a fresh SqlConnection through OpenConn, then builds a command and reads or executes
 * it. In its finally block it calls CloseAll (reader, command, connection) or CloseCommand
 * (command, connection). The con, cmd and sr fields hold only the objects of the latest call, so
 * overlapping calls on one instance would replace each other's objects. Most methods catch every
 * exception and report failure as null, false, -1 or DateTime.MinValue; only the two-argument
 * SelectPprNames rethrows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;

namespace FensaRa
{
    public class Db
    {
        /// <summary>
        /// Connection of the current call. OpenConn replaces it with a new SqlConnection on every
        /// call, CloseConn closes it, and the finalizer closes it once more.
        /// </summary>
        private SqlConnection con;
        /// <summary>
        /// Command of the current call, disposed by CloseAll or CloseCommand. SelectPpr,
        /// SelectPprInfo and SelectPriv declare a local command and reader of the same names
        /// instead of using these fields.
        /// </summary>
        private SqlCommand cmd;
        /// <summary>
        /// Reader of the current query. Only CloseAll closes it, so methods that end with
        /// CloseCommand leave it as it was.
        /// </summary>
        private SqlDataReader sr;
        /// <summary>
        /// Holds no state until a method runs; every method gets its own connection from OpenConn.
        /// </summary>
        public Db()
        {
            
        }

        //查询从题库中查询试卷名
        //category_id为试卷类别，type为试卷类型
        public List<string> SelectPprNames(int category_id, string type)
        {
            // Lists the names of papers in one category and of one type. An empty list means no
            // rows matched. Unlike the other readers, this one rethrows, but the finally block
            // still closes the reader, command and connection before the exception leaves the
            // method.
            List<string> lst = null;
            try
            {
                OpenConn();
                lst = new List<string>();
                // category_id is formatted into the SQL text as an integer, so 5 gives
                // "category_id = 5". type goes in as a parameter, and a null type is sent as an
                // empty string.
                string sql = string.Format("select name from paperstore where category_id = {0} and papertype = @type;", category_id);
                cmd = new SqlCommand(sql, con);
                cmd.Parameters.AddWithValue("@type", type ?? "");
                sr = cmd.ExecuteReader();
                // Names are added in the order the reader returns them; the query has no ORDER BY,
                // so that order is not fixed.
                while (sr.Read())
                {
                    string str = sr["name"].ToString();
                    lst.Add(str);
                }
            }
            catch (Exception e)
            {
               // Rethrows the caught exception, so the caller sees the database error instead of a
               // sentinel value.
               throw e;
            }
            finally
            {
                CloseAll();
            }
            return lst;
        }
        //查询用户名
        public List<string> SelectUserNames()
        {
            // Returns every username in users. If OpenConn throws, lst is still null and null is
            // returned. If reading fails midway, the names read so far are returned. With no rows,
            // the list is empty.
            List<string> lst = null;
            try
            {
                OpenConn();
                lst = new List<string>();
                // All columns are selected, but only username is read.
                string sql = "select * from users";
                cmd = new SqlCommand(sql, con);
                sr = cmd.ExecuteReader();
                while (sr.Read())
                {
                    string str = sr["username"].ToString();
                        lst.Add(str);
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                CloseAll();
            }
            return lst;
        }

        //查询指定的用户
        //返回一个三个元素的数组，username， password, priv
        public object[] SelectUser(string username)
        {
            // Looks up one user by name. The array starts as three nulls, so a name with no row
            // returns {null, null, null} rather than null. Null is returned only when an exception
            // occurs. The elements are the raw column values, so a NULL column comes back as
            // DBNull.Value.
            object[] obj = new object[3];
            try
            {
                OpenConn();
                string sql = "select * from users where username = @username;";
                cmd = new SqlCommand(sql, con);
                cmd.Parameters.AddWithValue("@username", username ?? "");
                sr = cmd.ExecuteReader();

                // Only the first row is read; any further rows with the same username are ignored.
                if (sr.Read())
                {
                    obj[0] = sr["username"];
                    obj[1] = sr["password"];
                    obj[2] = sr["priv"];
                }
                // This return runs after the finally block has closed everything. The return null
                // below is reached only through the catch.
                return obj;

            }
            catch (Exception)
            {
                
            }
            finally
            {
                CloseAll();
            }
            return null;
        }

        //查询试卷名
        public List<string> SelectPprNames()
        {
            // Lists the names of all papers, whatever their category or type. As in
            // SelectUserNames, a failure in OpenConn yields null, and a failure while reading
            // yields the names collected so far.
            List<string> lst = null;
            try
            {
                OpenConn();
                lst = new List<string>();
                string sql = "select name from paperstore";
                cmd = new SqlCommand(sql, con);
                sr = cmd.ExecuteReader();
                while (sr.Read())
                {
                    string str = sr["name"].ToString();
                    lst.Add(str);
                }
            }
            catch (Exception)
            {
                
            }
            finally
            {

                CloseAll();
                
            }
            return lst;
        }


        //根据试卷名查询试卷
        public Ppr SelectPpr(string name)
        {
            // Loads a whole paper by name by handing the stored paperfile bytes to Ppr.FromBytesC.
            // Returns null when no row matches or when anything fails. That includes a NULL
            // paperfile, because casting DBNull to byte[] throws.
            Ppr ppr = null;
            string sql = "select paperfile from paperstore where name = @name;";
            try
            {
                OpenConn();
                // cmd and sr are declared locally here, hiding the fields. The reader is closed
                // explicitly only when a row was read, and the connection is still closed by
                // CloseAll because con is the field.
                SqlCommand cmd = new SqlCommand(sql, con);
                cmd.Parameters.AddWithValue("@name", name ?? "");
                SqlDataReader sr = cmd.ExecuteReader();
                if (sr.Read())
                {
                    ppr = Ppr.FromBytesC((byte[])sr["paperfile"]);
                    sr.Close();
                }
            }
            catch (Exception)
            {
                
            }
            finally
            {

                CloseAll();
                
            }
            return ppr;
        }

        public Ppr SelectPprInfo(string name)
        {
            // Reads a paper's descriptive columns without its paperfile contents. The returned Ppr
            // carries only name, dscrptn, category_id and type. Returns null when no row matches
            // or on any error.
            Ppr ppr = null;
            string sql = "select name, description,papertype, category_id from paperstore where name = @name;";
            try
            {
                OpenConn();
                SqlCommand cmd = new SqlCommand(sql, con);
                cmd.Parameters.AddWithValue("@name", name ?? "");
                SqlDataReader sr = cmd.ExecuteReader();
                if (sr.Read())
                {
                    ppr = new Ppr();
                    ppr.name = sr["name"].ToString();
                    ppr.dscrptn = sr["description"].ToString();
                    // The unboxing cast only works when the value is a boxed int. A NULL
                    // category_id throws, and the method then returns null.
                    ppr.category_id = (int)(sr["category_id"]);
                    // papertype holds the enum member name written by InsertPpr and UpdatePpr
                    // through ppr.type.ToString(), and Enum.Parse turns it back. Text that names
                    // no member throws, and the method returns null.
                    ppr.type = (ExamTypes)(Enum.Parse(typeof(ExamTypes), sr["papertype"].ToString()));
                    sr.Close();
                }
            }
            catch (Exception)
            {
                
            }
            finally
            {

                CloseAll();
                
            }
            return ppr;
        }


        //查询权限
        //如果没有该用户，返回-1
        public int SelectPriv(string uname, string pwd)
        {
            
            // Both username and password must match the stored values. A matching row returns its
            // priv right away, and the finally block still closes everything. No match and any
            // error both fall through to the final -1, so the caller cannot tell them apart.
            string sql = "select priv from users where username = @username and password = @password;";
            try
            {
                OpenConn();
                SqlCommand cmd = new SqlCommand(sql, con);
                cmd.Parameters.AddWithValue("@username", uname ?? "");
                cmd.Parameters.AddWithValue("@password", pwd ?? "");
                SqlDataReader sr = cmd.ExecuteReader();
                if (sr.Read())
                {
                    // Unboxing to int throws if priv is NULL; that is caught and also ends in -1.
                    return (int)(sr["priv"]);
                }
            }
            catch (Exception)
            {
                
            }
            finally
            {
                
                CloseAll();
                
            }
            return -1;
        }

        //查询套餐
        public List<string> SelectPkgNames(int category_id, string type)
        {
            // Lists paper names from the pkg table for one category and type, the same filter
            // SelectPprNames applies to paperstore. category_id is formatted into the SQL as an
            // integer, and type is a parameter. Returns an empty list for no rows and null on
            // error.
            try
            {
                OpenConn();
                List<string> lst = new List<string>();

                string sql = string.Format("select papername from pkg where category_id = {0} and type = @type", category_id);
                cmd = new SqlCommand(sql, con);
                cmd.Parameters.AddWithValue("@type", type ?? "");
                sr = cmd.ExecuteReader();
                while (sr.Read())
                {
                    lst.Add(sr["papername"].ToString());
                }
                return lst;
                
            }
            catch (Exception)
            {

            }
            finally
            {
                CloseAll();
            }
            return null;

        }
        

        //查询现在的时间
        public DateTime SelectDateNow()
        {
            // Asks the database server for its current time with getdate(), so the result follows
            // the server clock, not the local one. The loop keeps the last row's value, and this
            // query yields a single row. On failure the result is DateTime.MinValue, which callers
            // can test for.
            DateTime datetime = DateTime.MinValue;
            try
            {
                OpenConn();
                string sql = "select getdate() as datenow;";
                cmd = new SqlCommand(sql, con);
                sr = cmd.ExecuteReader();
                while (sr.Read())
                {
                    datetime = (DateTime)sr["datenow"];
                }
                return datetime;

            }
            catch (Exception)
            {
                datetime = DateTime.MinValue;
            }
            finally
            {
                CloseAll();
            }
            return datetime;

        }
        

        /// <summary>
        /// Builds a DataSet with one row per csn registration, joined to its customer and its
        /// category. The WHERE-clause joins are inner joins, so customers without any csn row do
        /// not appear. The aliases in the SQL become the column names callers see. Returns null on
        /// error.
        /// </summary>
        public DataSet SelectCustomer()
        {
            DataSet ds = new DataSet();
            try
            {
                OpenConn();

                string sql = "select customer.c_id as 用户号, name as 姓名, tel as 电话, mobile as 手机, email, addr as 地址, qq, msn, region1 as 省, region2 as 市,csn.sn, csn.m_code, csn.dtime as 到期时间, category1 as 学科, category2 as 科目 from customer, csn,category where csn.category_id = category.category_id and csn.c_id = customer.c_id";
                // Fill runs the query on the already open connection and loads the rows into a new
                // table inside ds. CloseAll still closes the connection afterwards.
                SqlDataAdapter sda = new SqlDataAdapter(sql, con);
                sda.Fill(ds);
                return ds;

            }
            catch (Exception)
            {
                

            }
            finally
            {
                CloseAll();
            }
            return null;

        }
        

        /// <summary>
        /// Returns the category_id of every category row whose category1 equals the argument, that
        /// is, the ids of every category2 under one category1. Returns an empty list for no match
        /// and null on error.
        /// </summary>
        public List<int> SelectCategoryIds(string category1)
        {
            try
            {
                OpenConn();

                List<int> lst = new List<int>();
                string sql = "select * from category where category1=@category1;";
                cmd = new SqlCommand(sql, con);
                cmd.Parameters.AddWithValue("@category1", category1 ?? "");
                sr = cmd.ExecuteReader();
                while (sr.Read())
                {
                    lst.Add((int)sr["category_id"]);
                }
                return lst;
            }
            catch (Exception)
            {
                
            }
            finally
            {

                CloseAll();
                
            }
            return null;
        }
        

        /// <summary>
        /// Returns the id of the row matching both category levels. Read is called once, and its
        /// result is not tested. With no matching row, reading category_id throws and the catch
        /// turns that into -1. With several matches, the first row's id is returned.
        /// </summary>
        public int SelectCategoryId(string category1, string category2)
        {
            try
            {
                OpenConn();

                string sql = "select * from category where category1=@category1 and category2 = @category2;";
                cmd = new SqlCommand(sql, con);
                cmd.Parameters.AddWithValue("@category1", category1 ?? "");
                cmd.Parameters.AddWithValue("@category2", category2 ?? "");
                sr = cmd.ExecuteReader();
                sr.Read();
                return (int)sr["category_id"];

            }
            catch (Exception)
            {

            }
            finally
            {
                CloseAll();
            }
            return -1;
        }
        /// <summary>
        /// Returns every category row as a Category holding the id and both level names. An empty
        /// table gives an empty list, and an error gives null. A NULL category1 or category2
        /// becomes an empty string, since DBNull.ToString() returns one.
        /// </summary>
        public List<Category> SelectCategory()
        {
            List<Category> lst = new List<Category>();
            try
            {
                OpenConn();

                string sql = "select * from category;";
                cmd = new SqlCommand(sql, con);
                sr = cmd.ExecuteReader();

                while (sr.Read())
                {
                    Category cg = new Category();
                    
                    cg.category_id = (int)sr["category_id"];
                    cg.category1 = sr["category1"].ToString();
                    cg.category2 = sr["category2"].ToString();
                    lst.Add(cg);

                }
                

                return lst;

            }
            catch (Exception)
            {
                
            }
            finally
            {
                CloseAll();
            }
            return null;

        }
        /// <summary>
        /// Same mapping as the parameterless overload, limited to the rows under one category1. A
        /// null argument matches the empty string.
        /// </summary>
        public List<Category> SelectCategory(string category1)
        {
            List<Category> lst = new List<Category>();
            try
            {
                OpenConn();
                string sql = "select * from category where category1 = @category1;";
                cmd = new SqlCommand(sql, con);
                cmd.Parameters.AddWithValue("@category1", category1 ?? "");
                sr = cmd.ExecuteReader();

                while (sr.Read())
                {
                    Category cg = new Category();
                    
                    cg.category_id = (int)sr["category_id"];
                    cg.category1 = sr["category1"].ToString();
                    cg.category2 = sr["category2"].ToString();
                    lst.Add(cg);

                }
                
                return lst;

            }
            catch (Exception)
            {
                
            }
            finally
            {
                CloseAll();
            }
            return null;

        }
        /// <summary>
        /// Returns each distinct category1 value once, because the query groups by that column. The
        /// direct (string) cast throws on a NULL category1, so a table holding such a row yields
        /// null instead of a list.
        /// </summary>
        public List<string> SelectCategory1Names()
        {
            List<string> lst = new List<string>();
            try
            {
                OpenConn();

                string sql = "select category1 from category group by category1;";
                cmd = new SqlCommand(sql, con);
                sr = cmd.ExecuteReader();
                while (sr.Read())
                {
                    string str = (string)sr["category1"];
                    lst.Add(str);
                }
                return lst;

            }
            catch (Exception)
            {
                
            }
            finally
            {
                CloseAll();
            }
            return null;

        }
        /// <summary>
        /// True when the customer has a csn row in this category whose dtime is earlier than the
        /// server's current time, meaning that date has already passed. False when there is no such
        /// row and also on error. category_id is formatted into the SQL as an integer.
        /// </summary>
        public bool SelectCheckCsnPostpone(string c_id, int category_id)
        {
            try
            {
                OpenConn();
                string sql = string.Format("select * from csn where c_id = @c_id and category_id={0} and dtime < getdate()", category_id);
                cmd = new SqlCommand(sql, con);
                cmd.Parameters.AddWithValue("@c_id", c_id ?? "");
                sr = cmd.ExecuteReader();

                // One row is enough for true; the reader is not advanced further.
                if (sr.Read())
                {
                    return true;
                }

            }
            catch (Exception)
            {
                
            }
            finally
            {
                CloseAll();
            }
            return false;

        }

        /// <summary>
        /// True when the customer has any csn row in the category, whatever its dtime. False when
        /// there is none or on error.
        /// </summary>
        public bool SelectCheckCsn(string c_id, int category_id)
        {
            try
            {
                OpenConn();
                string sql = string.Format("select sn from csn where c_id = @c_id and category_id={0} ", category_id);
                cmd = new SqlCommand(sql, con);
                cmd.Parameters.AddWithValue("@c_id", c_id ?? "");
                sr = cmd.ExecuteReader();

                if (sr.Read())
                {
                    return true;
                }

            }
            catch (Exception)
            {
                
            }
            finally
            {
                CloseAll();
            }
            return false;

        }
        

        /// <summary>
        /// True when a csn row matches the customer, both category names, sn and m_code, and its
        /// dtime is still later than the server's current time. The category names are resolved by
        /// joining csn to category on category_id. Any mismatch, a passed dtime, or an error gives
        /// false.
        /// </summary>
        public bool SelectCheckCsn(string c_id, string m_code, string category1, string category2, string sn)
        {
            try
            {
                OpenConn();
                string sql = "select csn.*, category1, category2 from csn,category " +
                    " where csn.category_id = category.category_id and c_id = @c_id and category1=@category1 and category2= @category2 and sn = @sn " +
                    " and m_code = @m_code and dtime > getdate()";
                cmd = new SqlCommand(sql, con);
                cmd.Parameters.AddWithValue("@c_id", c_id ?? "");
                cmd.Parameters.AddWithValue("@category1", category1 ?? "");
                cmd.Parameters.AddWithValue("@category2", category2 ?? "");
                cmd.Parameters.AddWithValue("@sn", sn ?? "");
                cmd.Parameters.AddWithValue("@m_code", m_code ?? "");
                sr = cmd.ExecuteReader();

                if (sr.Read())
                {
                    return true;
                }

            }
            catch (Exception)
            {
                
            }
            finally
            {
                CloseAll();
            }
            return false;

        }

        /// <summary>
        /// Same check as the five-argument overload, but without comparing m_code, so any stored
        /// m_code passes as long as dtime has not passed.
        /// </summary>
        public bool SelectCheckCsn(string c_id, string category1, string category2, string sn)
        {
            try
            {
                OpenConn();
                string sql = "select csn.*, category1, category2 from csn,category " +
                    " where csn.category_id = category.category_id and c_id = @c_id and category1=@category1 and category2= @category2 and sn = @sn " +
                    " and dtime > getdate()";
                cmd = new SqlCommand(sql, con);
                cmd.Parameters.AddWithValue("@c_id", c_id ?? "");
                cmd.Parameters.AddWithValue("@category1", category1 ?? "");
                cmd.Parameters.AddWithValue("@category2", category2 ?? "");
                cmd.Parameters.AddWithValue("@sn", sn ?? "");
                sr = cmd.ExecuteReader();

                if (sr.Read())
                {
                    return true;
                }

            }
            catch (Exception)
            {
                
            }
            finally
            {
                CloseAll();
            }
            return false;

        }


        /// <summary>
        /// Runs the query of the four-argument SelectCheckCsn. For the first matching row whose
        /// dtime has not passed, it returns m_code as text, which is empty when the column is NULL.
        /// Returns null when nothing matches or on error.
        /// </summary>
        public string SelectCsnMcode(string c_id, string category1, string category2, string sn)
        {
            try
            {
                OpenConn();
                string sql = "select csn.*, category1, category2 from csn,category " +
                    " where csn.category_id = category.category_id and c_id = @c_id and category1=@category1 and category2= @category2 and sn = @sn " +
                    " and dtime > getdate()";
                cmd = new SqlCommand(sql, con);
                cmd.Parameters.AddWithValue("@c_id", c_id ?? "");
                cmd.Parameters.AddWithValue("@category1", category1 ?? "");
                cmd.Parameters.AddWithValue("@category2", category2 ?? "");
                cmd.Parameters.AddWithValue("@sn", sn ?? "");
                sr = cmd.ExecuteReader();

                if (sr.Read())
                {
                    return sr["m_code"].ToString();
                }

            }
            catch (Exception)
            {
                
            }
            finally
            {
                CloseAll();
            }
            return null;

        }


        /// <summary>
        /// True when any csn row carries this sn, regardless of customer, category or dtime.
        /// </summary>
        public bool SelectCheckCsnExist(string sn)
        {
            try
            {
                OpenConn();
                string sql = "select sn from csn where sn = @sn";
                cmd = new SqlCommand(sql, con);
                cmd.Parameters.AddWithValue("@sn", sn ?? "");
                sr = cmd.ExecuteReader();

                if (sr.Read())
                {
                    return true;
                }

            }
            catch (Exception)
            {
                
            }
            finally
            {
                CloseAll();
            }
            return false;
        }


        /// <summary>
        /// Runs the same lookup as SelectCheckCsnExist and gives the same result for the same sn.
        /// </summary>
        public bool SelectExistCsn(string sn)
        {
            try
            {
                OpenConn();
                string sql = "select sn from csn where sn = @sn";
                cmd = new SqlCommand(sql, con);
                cmd.Parameters.AddWithValue("@sn", sn ?? "");
                sr = cmd.ExecuteReader();

                if (sr.Read())
                {
                    return true;
                }

            }
            catch (Exception)
            {
                
            }
            finally
            {
                CloseAll();
            }
            return false;
        }


        /// <summary>
        /// Loads one csn row by sn together with the names of its category; the category_id itself
        /// is not copied into the CSN object. Returns null when no row has this sn.
        /// </summary>
        public CSN SelectCsn(string sn)
        {
            try
            {
                OpenConn();
                string sql = "select csn.*,category1,category2 from csn, category where csn.category_id = category.category_id and sn = @sn";
                cmd = new SqlCommand(sql, con);
                cmd.Parameters.AddWithValue("@sn", sn ?? "");
                sr = cmd.ExecuteReader();

                if (sr.Read())
                {
                    CSN csn = new CSN();
                    csn.sn = sr["sn"].ToString();
                    csn.m_code = sr["m_code"].ToString();
                    csn.c_id = sr["c_id"].ToString();
                    // dtime goes through DateTime.Parse of its text form. A NULL dtime gives empty
                    // text, which throws, and the method returns null.
                    csn.dtime = DateTime.Parse(sr["dtime"].ToString());
                    
                    csn.category1 = sr["category1"].ToString();
                    csn.category2 = sr["category2"].ToString();
                
                    return csn;
                }

            }
            catch (Exception)
            {
                
            }
            finally
            {
                CloseAll();
            }
            return null;

        }


        /// <summary>
        /// Loads one category by id, with the id formatted into the SQL as an integer. Read is
        /// called without testing its result, so an unknown id makes the column read throw and the
        /// method return null.
        /// </summary>
        public Category SelectCategory(int category_id)
        {
            try
            {
                OpenConn();

                string sql = string.Format("select * from category where category_id = {0};",category_id);
                cmd = new SqlCommand(sql, con);
                sr = cmd.ExecuteReader();
                Category cg = new Category();
                sr.Read();
                cg.category_id = (int)sr["category_id"];
                cg.category1 = sr["category1"].ToString();
                cg.category2 = sr["category2"].ToString();
                return cg;
            }
            catch (Exception)
            {
                
            }
            finally
            {
                CloseAll();
            }
            return null;

        }
        /// <summary>
        /// Loads one customer by c_id. With no matching row, reading c_id throws and the method
        /// returns null.
        /// </summary>
        public Customer SelectCustomer(string c_id)
        {
            try
            {
                OpenConn();
                string sql = "select * from customer where c_id = @c_id;";
                cmd = new SqlCommand(sql, con);
                cmd.Parameters.AddWithValue("@c_id", c_id ?? "");
                sr = cmd.ExecuteReader();

                Customer customer = new Customer();
                sr.Read();
                customer.c_id = sr["c_id"].ToString();
                // Each remaining column is read in its own try block, so a column the indexer
                // cannot find leaves only that field null. A column that exists but holds NULL
                // becomes an empty string through DBNull.ToString().
                try
                {
                    customer.name = sr["name"].ToString();
                }
                catch
                {
                    customer.name = null;
                }
                try
                {
                    customer.tel = sr["tel"].ToString();
                }
                catch
                {
                    customer.tel = null;
                }
                try
                {
                    customer.mobile = sr["mobile"].ToString();
                }
                catch
                {
                    customer.mobile = null;
                }
                try
                {
                    customer.email = sr["email"].ToString();
                }
                catch
                {
                    customer.email = null;
                }
                try
                {
                    customer.addr = sr["addr"].ToString();
                }
                catch
                {
                    customer.addr = null;
                }
                try
                {
                    customer.qq = sr["qq"].ToString();
                }
                catch
                {
                    customer.qq = null;
                }
                try
                {
                    customer.msn = sr["msn"].ToString();
                }
                catch
                {
                    customer.msn = null;
                }
                try
                {
                    customer.region1 = sr["region1"].ToString();
                }
                catch
                {
                    customer.region1 = null;
                }
                try
                {
                    customer.region2 = sr["region2"].ToString();
                }
                catch
                {
                    customer.region2 = null;
                }
                return customer;
            }
            catch (Exception)
            {
                
            }
            finally
            {
                CloseAll();
            }
            return null;

        }
        








        public bool UpdateUser(string uname, string pwd, int priv)
        {
            try
            {
                OpenConn();
                string sql = "update users set username = @username, password = @password, priv = @priv where username = @username;";

                cmd = new SqlCommand(sql, con);
                cmd.Parameters.AddWithValue("@username", uname);
                cmd.Parameters.AddWithValue("@password", pwd);
                cmd.Parameters.AddWithValue("@priv", priv);
                // The inner try returns false when the statement fails. The outer catch covers
                // OpenConn and the command setup, after which the final return false runs. The
                // write methods below use the same two-level pattern.
                try
                {
                    cmd.ExecuteNonQuery();

                }
                catch (Exception)
                {
                    
                    return false;
                }
                return true;

            }
            catch (Exception)
            {
                
            }
            finally
            {
                CloseCommand();
            }
            return false;

        }

        /// <summary>
        /// Sets dtime of the customer's registrations in one category to the server's current time
        /// plus month months. The new value counts from now, not from the old dtime: month = 6
        /// gives a date six months after the statement runs. Every matching row changes, and the
        /// result is true whenever the statement runs, even with no match.
        /// </summary>
        public bool UpdateCsnPostPone(int month, string c_id, int category_id)
        {
            try
            {
                OpenConn();
                string sql = "update csn set dtime = dateadd(MM, @month, getdate()) where c_id = @c_id and category_id = @category_id";

                cmd = new SqlCommand(sql, con);
                cmd.Parameters.AddWithValue("@month", month);
                cmd.Parameters.AddWithValue("@c_id", c_id);
                cmd.Parameters.AddWithValue("@category_id", category_id);

                try
                {
                    cmd.ExecuteNonQuery();

                }
                catch (Exception)
                {
                    
                    return false;
                }
                return true;

            }
            catch (Exception)
            {
                
            }
            finally
            {
                CloseCommand();
            }
            return false;

        }
        

        /// <summary>
        /// Replaces m_code on every csn row of the customer, across all categories. Returns true
        /// when the statement runs, whatever the number of rows changed, and false on error.
        /// </summary>
        public bool UpdateCsnMCode(string c_id, string m_code)
        {
            try
            {
                OpenConn();
                

                string sql = "update csn set m_code = @m_code where c_id = @c_id";

                cmd = new SqlCommand(sql, con);
                
                cmd.Parameters.AddWithValue("@c_id", c_id);
                

                cmd.Parameters.AddWithValue("@m_code", m_code);

                try
                {
                    cmd.ExecuteNonQuery();

                }
                catch (Exception)
                {
                    
                    return false;
                }
                return true;

            }
            catch (Exception)
            {
                
            }
            finally
            {
                CloseCommand();
            }
            return false;

        }



        string GenUpdateStat(string[] flds, string[] values)
        {
            string sql = "";
            for (int i = 0; i < flds.Length; i++)
            {
                if (values[i] != null)
                {
                    sql = sql + flds[i] + "=@" + flds[i] + ",";
                }
            }
            return sql.Substring(0, sql.Length - 1);
        }

        public bool UpdateCustomer(string c_id, string name, string tel, string mobile, string email, string addr, string qq, string msn,string region1, string region2)
        {
            try
            {
                OpenConn();
                string sql = "update customer set ";
                
                string[] flds = { "c_id", "name", "tel", "mobile", "email", "addr", "qq", "msn","region1","region2" };
                string[] values = { c_id, name, tel, mobile, email, addr, qq, msn,region1, region2 };
                sql = sql + GenUpdateStat(flds, values);
                sql = sql + " where c_id = @where_c_id";
                cmd = new SqlCommand(sql, con);
                for (int i = 0; i < flds.Length; i++)
                {
                    if (values[i] != null)
                    {
                        // The parameter name is built from the same field name GenUpdateStat used
                        // for its placeholder.
                        cmd.Parameters.AddWithValue("@" + flds[i], values[i]);
                    }
                }
                // A null c_id is matched as the empty string here, while GenUpdateStat leaves it
                // out of the SET list.
                cmd.Parameters.AddWithValue("@where_c_id", c_id ?? "");
                
                try
                {
                    cmd.ExecuteNonQuery();

                }
                catch (Exception)
                {
                    return false;
                }
                return true;

            }
            catch (Exception)
            {
                
            }
            finally
            {

                CloseCommand();
            }
            return false;

        }
        

        /// <summary>
        /// Rewrites the description, serialized bytes and type of the paper named ppr.name; name
        /// and category_id stay as they are. The bytes come from Ppr.GetBytesC and are what
        /// SelectPpr later passes to Ppr.FromBytesC. Here true is the fall-through result: an
        /// exception in either try returns false, and otherwise the method returns true, even when
        /// no row matched.
        /// </summary>
        public bool UpdatePpr(Ppr ppr)
        {
            try
            {
                OpenConn();
                string sql = "update paperstore set description=@description, paperfile=@paperfile, papertype=@papertype where name = @name;";

                cmd = new SqlCommand(sql, con);
                cmd.Parameters.AddWithValue("@name", ppr.name);
                cmd.Parameters.AddWithValue("@description", ppr.dscrptn);
                cmd.Parameters.AddWithValue("@paperfile", Ppr.GetBytesC(ppr));
                // Written as the enum member's name, which SelectPprInfo parses back with
                // Enum.Parse.
                cmd.Parameters.AddWithValue("@papertype", ppr.type.ToString());
                try
                {
                    cmd.ExecuteNonQuery();

                }
                catch (Exception)
                {
                    return false;
                }


            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                CloseCommand();
            }
            return true;

        }
        
        /// <summary>
        /// Renames both levels of the category with this id. Returns true after the statement runs,
        /// even if no row has that id, and false on error.
        /// </summary>
        public bool UpdateCategory(int id, string category1, string category2)
        {
            try
            {
                OpenConn();
                string sql = "update category set category1=@category1, category2=@category2 where category_id = @id;";

                cmd = new SqlCommand(sql, con);
                cmd.Parameters.AddWithValue("@category1", category1);
                cmd.Parameters.AddWithValue("@category2", category2);
                cmd.Parameters.AddWithValue("@id", id);
                try
                {
                    cmd.ExecuteNonQuery();

                }
                catch (Exception)
                {
                    return false;
                }


            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                CloseCommand();
            }
            return true;

        }
        /// <summary>
        /// Renames a category1 on every row carrying last_category1, so all its category2 entries
        /// move together under the new name.
        /// </summary>
        public bool UpdateCategory(string last_category1, string category1)
        {
            try
            {
                OpenConn();
                string sql = "update category set category1=@category1 where category1=@last_category1;";

                cmd = new SqlCommand(sql, con);
                cmd.Parameters.AddWithValue("@category1", category1);
                cmd.Parameters.AddWithValue("@last_category1", last_category1);
                
                try
                {
                    cmd.ExecuteNonQuery();

                }
                catch (Exception)
                {
                    return false;
                }


            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                CloseCommand();
            }
            return true;

        }
        /// <summary>
        /// Renames one category2 inside the group whose category1 is last_category1. Rows in other
        /// groups with the same category2 are not affected.
        /// </summary>
        public bool UpdateCategory(string last_category1, string last_category2, string category2)
        {
            try
            {
                OpenConn();
                string sql = "update category set category2=@category2 where category1=@last_category1 and category2 = @last_category2;";

                cmd = new SqlCommand(sql, con);
                cmd.Parameters.AddWithValue("@category2", category2);
                cmd.Parameters.AddWithValue("@last_category1", last_category1);
                cmd.Parameters.AddWithValue("@last_category2", last_category2);
                try
                {
                    cmd.ExecuteNonQuery();

                }
                catch (Exception)
                {
                    return false;
                }


            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                CloseCommand();
            }
            return true;

        }







        /// <summary>
        /// Adds a user row with the given password and priv. An insert the database rejects returns
        /// false from the inner catch. This writer ends with CloseAll instead of CloseCommand, so
        /// the reader field is closed as well.
        /// </summary>
        public bool InsertUser(string uname, string pwd, int priv)
        {
            try
            {
                OpenConn();
                string sql = "insert into users (username, password, priv) values (@username, @password, @priv);";

                cmd = new SqlCommand(sql, con);
                cmd.Parameters.AddWithValue("@username", uname);
                cmd.Parameters.AddWithValue("@password", pwd);
                cmd.Parameters.AddWithValue("@priv", priv);

                try
                {
                    cmd.ExecuteNonQuery();

                }
                catch (Exception)
                {
                    
                    return false;
                }
                return true;

            }
            catch (Exception)
            {
                
            }
            finally
            {
                CloseAll();
            }
            return false;

        }


        //添加套餐
        public bool InsertPkg(string name, int category_id, string type)
        {
            // Adds a paper name to the pkg table under a category and type. SelectPkgNames reads
            // these rows back, and DeletePkg and DeletePpr remove them. Returns true when the
            // insert runs and false on any error.
            try
            {
                OpenConn();
                string sql = "insert into pkg (papername, category_id, type) values (@name, @category_id, @type);";
                cmd = new SqlCommand(sql, con);
                cmd.Parameters.AddWithValue("@name", name);
                cmd.Parameters.AddWithValue("@category_id", category_id);
                cmd.Parameters.AddWithValue("@type", type);

                try
                {
                    cmd.ExecuteNonQuery();

                }
                catch (Exception)
                {
                    
                    return false;
                }
                return true;

            }
            catch (Exception)
            {
                
            }
            finally
            {
                CloseCommand();
            }
            return false;

        }


        //添加用户
        public bool InsertCustomer(string c_id, string name, string tel, string mobile, 
            string email, string addr, string qq, string msn, string region1, string region2)
        {
            // Inserts a customer with all ten fields bound as parameters. Returns true when the
            // insert runs and false on any error, including one raised by OpenConn.
            try
            {
                OpenConn();
                string sql = "insert into customer(c_id, name, tel, mobile, email, addr, qq, msn, region1, region2) values";
                sql +="(@c_id, @name, @tel, @mobile,@email, @addr, @qq, @msn,@region1,@region2)";
                cmd = new SqlCommand(sql, con);

                cmd.Parameters.AddWithValue("@c_id", c_id);
                cmd.Parameters.AddWithValue("@name", name);
                cmd.Parameters.AddWithValue("@tel", tel);
                cmd.Parameters.AddWithValue("@mobile", mobile);
                cmd.Parameters.AddWithValue("@email", email);
                cmd.Parameters.AddWithValue("@addr", addr);
                cmd.Parameters.AddWithValue("@qq", qq);
                cmd.Parameters.AddWithValue("@msn", msn);
                cmd.Parameters.AddWithValue("@region1", region1);
                cmd.Parameters.AddWithValue("@region2", region2);
                
                try
                {
                    cmd.ExecuteNonQuery();

                }
                catch (Exception)
                {
                    
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
            	
            }
            finally
            {
                CloseCommand();
            }
            return false;
        }
        

        /// <summary>
        /// Inserts a customer row carrying only c_id; the other columns are left out of the insert,
        /// and UpdateCustomer can fill them later.
        /// </summary>
        public bool InsertCustomer(string c_id)
        {
            try
            {
                OpenConn();
                string sql = "insert into customer(c_id) values";
                sql += "(@c_id)";
                cmd = new SqlCommand(sql, con);

                cmd.Parameters.AddWithValue("@c_id", c_id);
                
                try
                {
                    cmd.ExecuteNonQuery();

                }
                catch (Exception)
                {
                    
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                
            }
            finally
            {
                CloseCommand();
            }
            return false;
        }
        

        public bool InsertCsn(string sn, string m_code, string c_id, DateTime dtime, string category1)
        {
            try
            {
                OpenConn();
                string sql = "insert into csn (sn, m_code, c_id, dtime, category_id) values (@sn, @m_code, @c_id, @dtime, @category1);";
                cmd = new SqlCommand(sql, con);
                cmd.Parameters.AddWithValue("@sn", sn);
                cmd.Parameters.AddWithValue("@m_code", m_code);
                cmd.Parameters.AddWithValue("@c_id", c_id);
                cmd.Parameters.AddWithValue("@dtime", dtime);
                cmd.Parameters.AddWithValue("@category1", category1);

                try
                {
                    cmd.ExecuteNonQuery();

                }
                catch (Exception)
                {
                    
                    return false;
                }
                return true;

            }
            catch (Exception)
            {
                
            }
            finally
            {
                CloseCommand();
            }
            return false;

        }
        

        //添加试卷
        public bool InsertPpr(Ppr ppr)
        {

            // Stores a new paper with its category, description, serialized content and type name.
            // A null ppr throws before the insert, and the outer catch then leads to false.
            try
            {
                OpenConn();
                string sql = "insert into paperstore (name, category_id, description, paperfile, papertype) values (@name, @category_id, @description, @paperfile, @papertype);";
                cmd = new SqlCommand(sql, con);
                cmd.Parameters.AddWithValue("@name", ppr.name);
                cmd.Parameters.AddWithValue("@category_id", ppr.category_id);
                cmd.Parameters.AddWithValue("@description", ppr.dscrptn);
                cmd.Parameters.AddWithValue("@paperfile", Ppr.GetBytesC(ppr));
                cmd.Parameters.AddWithValue("@papertype", ppr.type.ToString());
                try
                {
                    cmd.ExecuteNonQuery();

                }
                catch (Exception)
                {
                    
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                
            }
            finally
            {
                CloseCommand();
            }
            return false;

        }
        

        /// <summary>
        /// Adds a category pair; this insert supplies no category_id. Returns true when the insert
        /// runs and false on error.
        /// </summary>
        public bool InsertCategory(string category1, string category2)
        {
            try
            {
                OpenConn();
                string sql = "insert into category (category1,category2) values (@category1, @category2);";
                cmd = new SqlCommand(sql, con);
                cmd.Parameters.AddWithValue("@category1", category1);
                cmd.Parameters.AddWithValue("@category2", category2);
                try
                {
                    cmd.ExecuteNonQuery();

                }
                catch (Exception)
                {
                    
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                
            }
            finally
            {
                CloseCommand();
            }
            return false;

        }
        

        /// <summary>
        /// Inserts a registration whose dtime is the server's current time plus dmonth months,
        /// computed in SQL with dateadd. For dmonth = 12, dtime is one year after the insert runs.
        /// Returns false on any error.
        /// </summary>
        public bool InsertCsn(string sn, string c_id, string m_code, int dmonth, int category_id)
        {
            try
            {
                OpenConn();
                string sql = "";
                // When m_code is null, both the column and its parameter are left out. This test
                // must stay in step with the one that adds @m_code; otherwise a placeholder would
                // lack a value, or a value would lack its placeholder.
                if(m_code != null)
                {
                    sql = "insert into csn (sn, c_id, m_code,  dtime, category_id) values (@sn, @c_id, @m_code,  dateadd(MM, @dmonth, getdate()), @category_id);";

                }
                else
                {
                    sql = "insert into csn (sn, c_id, dtime, category_id) values (@sn, @c_id, dateadd(MM, @dmonth, getdate()), @category_id);";
                }
                cmd = new SqlCommand(sql, con);
                cmd.Parameters.AddWithValue("@sn", sn);
                if (m_code != null)
                {
                    cmd.Parameters.AddWithValue("@m_code", m_code);
                }
                cmd.Parameters.AddWithValue("@c_id", c_id);
                cmd.Parameters.AddWithValue("@dmonth", dmonth);
                cmd.Parameters.AddWithValue("@category_id", category_id);
                try
                {
                    cmd.ExecuteNonQuery();

                }
                catch (Exception)
                {
                    
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                
            }
            finally
            {
                CloseCommand();
            }
            return false;

        }
        

        /// <summary>
        /// Deletes the paper by name, then every pkg row naming it, as two separate commands on one
        /// connection. If the first delete fails, the second is not run. If the second fails, the
        /// paper row is already gone and false is returned. Otherwise the result is true, even when
        /// nothing matched.
        /// </summary>
        public bool DeletePpr(string pprname)
        {
            try
            {
                OpenConn();
                string sql = "delete from paperstore where name = @name;";
                string sql2 = "delete from pkg where papername = @name;";
                try
                {
                    cmd = new SqlCommand(sql, con);
                    cmd.Parameters.AddWithValue("@name", pprname ?? "");
                    cmd.ExecuteNonQuery();
                    cmd = new SqlCommand(sql2, con);
                    cmd.Parameters.AddWithValue("@name", pprname ?? "");
                    cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    
                    return false;
                }

            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                CloseCommand();
            }
            return true;

        }
        

        /// <summary>
        /// Removes every pkg row naming this paper and leaves its paperstore row in place. Returns
        /// true unless an error occurs.
        /// </summary>
        public bool DeletePkg(string pprname)
        {
            try
            {
                OpenConn();
                string sql = "delete from pkg where papername = @name;";
                try
                {
                    cmd = new SqlCommand(sql, con);
                    cmd.Parameters.AddWithValue("@name", pprname ?? "");
                    cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    
                    return false;
                }

            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                CloseCommand();
            }
            return true;

        }
        

        /// <summary>
        /// Deletes one category by id, with the integer id concatenated into the SQL text. This
        /// method does not touch csn, pkg or paperstore rows that carry this category_id.
        /// </summary>
        public bool DeleteCategory(int id)
        {
            try
            {
                OpenConn();
                string sql = "delete from category where category_id = " + id.ToString() + ";";
                try
                {
                    cmd = new SqlCommand(sql, con);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    return false;
                }

            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                CloseCommand();
            }
            return true;

        }
        

        /// <summary>
        /// Deletes the row matching both category levels. A null level is matched as the empty
        /// string.
        /// </summary>
        public bool DeleteCategory(string category1, string category2)
        {
            try
            {
                OpenConn();
                string sql = "delete from category where category1=@category1 and category2=@category2";
                try
                {
                    cmd = new SqlCommand(sql, con);
                    cmd.Parameters.AddWithValue("@category1", category1 ?? "");
                    cmd.Parameters.AddWithValue("@category2", category2 ?? "");
                    cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    return false;
                }

            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                CloseCommand();
            }
            return true;

        }
        /// <summary>
        /// Deletes every category row under one category1, that is, the whole group with all its
        /// category2 entries.
        /// </summary>
        public bool DeleteCategory(string category1)
        {
            try
            {
                OpenConn();
                string sql = "delete from category where category1=@category1 ";
                try
                {
                    cmd = new SqlCommand(sql, con);
                    cmd.Parameters.AddWithValue("@category1", category1 ?? "");
                    cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    return false;
                }

            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                CloseCommand();
            }
            return true;

        }

        /// <summary>
        /// Deletes the user with this name. Returns true unless an error occurs, including when no
        /// such user exists.
        /// </summary>
        public bool DeleteUser(string username)
        {
            try
            {
                OpenConn();
                string sql = "delete from users where username = @username;";
                try
                {
                    cmd = new SqlCommand(sql, con);
                    cmd.Parameters.AddWithValue("@username", username ?? "");
                    cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    return false;
                }

            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                CloseCommand();
            }
            return true;

        }

        /// <summary>
        /// Ends a query call by closing the reader, disposing the command and closing the
        /// connection. The null checks cover a fresh instance whose first OpenConn failed before
        /// cmd or sr were ever assigned. Objects left in the fields by an earlier call are closed
        /// or disposed again, which SqlDataReader.Close and Dispose permit.
        /// </summary>
        private void CloseAll()
        {
            if (sr != null)
            {
                sr.Close();
            }
            
            if (cmd != null)
            {
                cmd.Dispose();
            }

            CloseConn();

        }

        /// <summary>
        /// Ends a non-query call by disposing the command and closing the connection, leaving the
        /// sr field untouched.
        /// </summary>
        private void CloseCommand()
        {
           
            if (cmd != null)
            {
                cmd.Dispose();
            }

            CloseConn();

        }
        /// <summary>
        /// Creates and opens a new SqlConnection on every call, using the connection string named
        /// in the configuration file, and replaces the previous con. A missing entry makes the
        /// indexer return null, so reading ConnectionString throws NullReferenceException. The
        /// calling method catches that like any other failure.
        /// </summary>
        private void OpenConn()
        {
            con = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["drarafen_exam_client_db"].ConnectionString);
            con.Open();
        }
        /// <summary>
        /// Closing an already closed SqlConnection has no effect, so this can run after a finished
        /// or failed call.
        /// </summary>
        private void CloseConn()
        {
            if (con != null)
            {
                con.Close();
            }
        }
        /// <summary>
        /// Finalizer that closes con once more. If no method ever ran, con is null and the
        /// resulting exception is caught here.
        /// </summary>
        ~Db()
        {
            try
            {
                con.Close();
            }
            catch (Exception)
            {
                
            }
        }
    }
}
