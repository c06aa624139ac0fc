/*
 * Holds process-wide settings and login state as static properties. Most getters cache a value
 * from SolveVia.Setfile.Get_SetFile, read under a key named after the setting, in a private static
 * field; setters write the store, then the field. Login ID, office, user number, user name, the
 * thread flag and the log file name live only in memory. The system path comes from the
 * application base and the CPU ID from SolveVia.Safe.GetCpuID. Because the getters test for null
 * or empty, a key the store returns empty for is fetched again on every read.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using SolveVia;

namespace Lorveto._6.BasicClass
{
    /// <summary>
    /// Every field and property is static, so all instances see the same values and the constructor
    /// does nothing.
    /// </summary>
    public class BasicVar
    {

        /// <summary>
        /// 基本变量类
        /// </summary>
        public BasicVar ()
	{
	}

        //########    线程同步标志    ###########
        public static string ThreadISOK
        {
            // A plain shared flag with no store behind it; reads return null until something
            // assigns it.
            get { return _ThreadISOK; }
            set { _ThreadISOK = value; }
        }

        //############ 单位 #################
        public static string P_userUnitName
        {
            get
            {
                // The null-or-empty test sends the getter to the store whenever the cached value
                // is missing. After the first non-empty read the store is no longer consulted, so
                // later changes to the store from outside this process are not seen.
                if (UserUnitname == "" || UserUnitname == null)
                {
                    UserUnitname = SolveVia.Setfile.Get_SetFile("UserUnitName");
                }
                return UserUnitname;
            }
            set { 
                // The store is written before the field, so if Set_SetFile throws, the cached
                // value stays as it was.
                SolveVia.Setfile.Set_SetFile("UserUnitName",value);
                UserUnitname = value;
            }
        }

        
        /// <summary>
        /// Same lazy read and write-through as P_userUnitName, under the key UserUnitTel;
        /// PrintReport places it after "电话" in the report footer.
        /// </summary>
        public static string P_UserUnitTel
        {
            get
            {
                if (UserUnitTel == "" || UserUnitTel == null)
                {
                    UserUnitTel = SolveVia.Setfile.Get_SetFile("UserUnitTel");
                }
                return UserUnitTel;
            }
            set
            {
                SolveVia.Setfile.Set_SetFile("UserUnitTel", value);
                UserUnitTel = value;
            }
        }

        /// <summary>
        /// Cached and saved exactly like the unit name, under the key UserUnitAddress.
        /// </summary>
        public static string P_UserUnitAddress
        {
            get
            {
                if (UserUnitAddress == "" || UserUnitAddress == null)
                {
                    UserUnitAddress = SolveVia.Setfile.Get_SetFile("UserUnitAddress");
                }
                return UserUnitAddress;
            }
            set
            {
                SolveVia.Setfile.Set_SetFile("UserUnitAddress", value);
                UserUnitAddress = value;
            }
        }

        /// <summary>
        /// PrintReport's footer places this value directly after the unit name and a space.
        /// </summary>
        public static string P_UserUnitOffice
        {
            get
            {
                if (UserUnitOffice == "" || UserUnitOffice == null)
                {
                    UserUnitOffice = SolveVia.Setfile.Get_SetFile("UserUnitOffice");
                }
                return UserUnitOffice;
            }
            set
            {
                SolveVia.Setfile.Set_SetFile("UserUnitOffice", value);
                UserUnitOffice = value;
            }
        }

        /// <summary>
        /// Same pattern as the other unit fields, under the key UserUnitFAX.
        /// </summary>
        public static string P_UserUnitFAX
        {
            get
            {
                if (UserUnitFAX == "" || UserUnitFAX == null)
                {
                    UserUnitFAX = SolveVia.Setfile.Get_SetFile("UserUnitFAX");
                }
                return UserUnitFAX;
            }
            set
            {
                SolveVia.Setfile.Set_SetFile("UserUnitFAX", value);
                UserUnitFAX = value;
            }
        }

        /// <summary>
        /// Same pattern, under the key UserUnitPostalCode.
        /// </summary>
        public static string P_UserUnitPostalCode
        {
            get
            {
                if (UserUnitPostalCode == "" || UserUnitPostalCode == null)
                {
                    UserUnitPostalCode = SolveVia.Setfile.Get_SetFile("UserUnitPostalCode");
                }
                return UserUnitPostalCode;
            }
            set
            {
                SolveVia.Setfile.Set_SetFile("UserUnitPostalCode", value);
                UserUnitPostalCode = value;
            }
        }

        /// <summary>
        /// PrintReport's footer prints this value after "网站:".
        /// </summary>
        public static string P_UserUnitWebUrl
        {
            get
            {
                if (UserUnitWebUrl == "" || UserUnitWebUrl == null)
                {
                    UserUnitWebUrl = SolveVia.Setfile.Get_SetFile("UserUnitWebUrl");
                }
                return UserUnitWebUrl;
            }
            set
            {
                SolveVia.Setfile.Set_SetFile("UserUnitWebUrl", value);
                UserUnitWebUrl = value;
            }
        }

        //############# 研发企业 ############################

        //############ 系统版本 #################
        public static string P_Sysversion
        {
            // PrintReport appends this value directly after "体检系统" in the footer, with no
            // separator.
            get
            {
                if (Sysversion == "" || Sysversion == null)
                {
                    Sysversion = SolveVia.Setfile.Get_SetFile("Sysversion");
                }
                return Sysversion;
            }
            set
            {
                SolveVia.Setfile.Set_SetFile("Sysversion", value);
                Sysversion = value;
            }
        }

        /// <summary>
        /// PrintReport prints this value just before "体检系统" in the footer.
        /// </summary>
        public static string P_DevCompany
        {
            get
            {
                if (DevCompany == "" || DevCompany == null)
                {
                    DevCompany = SolveVia.Setfile.Get_SetFile("DevCompany");
                }
                return DevCompany;
            }
            set
            {
                SolveVia.Setfile.Set_SetFile("DevCompany", value);
                DevCompany = value;
            }
        }

        /// <summary>
        /// The developer contact properties from here on each back one Dev field and use its own
        /// key, with the same cache-then-store behaviour.
        /// </summary>
        public static string P_DevTel
        {
            get
            {
                if (DevTel == "" || DevTel == null)
                {
                    DevTel = SolveVia.Setfile.Get_SetFile("DevTel");
                }
                return DevTel;
            }
            set
            {
                SolveVia.Setfile.Set_SetFile("DevTel", value);
                DevTel = value;
            }
        }

        public static string P_DevAdd
        {
            get
            {
                if (DevAdd == "" || DevAdd == null)
                {
                    DevAdd = SolveVia.Setfile.Get_SetFile("DevAdd");
                }
                return DevAdd;
            }
            set
            {
                SolveVia.Setfile.Set_SetFile("DevAdd", value);
                DevAdd = value;
            }
        }

        public static string P_DevFAX
        {
            get
            {
                if (DevFAX == "" || DevFAX == null)
                {
                    DevFAX = SolveVia.Setfile.Get_SetFile("DevFAX");
                }
                return DevFAX;
            }
            // Written on one line, but it behaves like the other setters: store first, then field.
            set { 
                SolveVia.Setfile.Set_SetFile("DevFAX",value);
                DevFAX = value;
            
            }
        
        }

        public static string P_DevPostalCode
        {
            get
            {
                if (DevPostalCode == "" || DevPostalCode == null)
                {
                    DevPostalCode = SolveVia.Setfile.Get_SetFile("DevPostalCode");
                }
                return DevPostalCode;
            }
            set
            {
                SolveVia.Setfile.Set_SetFile("DevPostalCode", value);
                DevPostalCode = value;
            }
        }

        public static string P_DevWeburl
        {
            get
            {
                if (DevWeburl == "" || DevWeburl == null)
                {
                    DevWeburl = SolveVia.Setfile.Get_SetFile("DevWeburl");
                }
                return DevWeburl;
            }
            set
            {
                SolveVia.Setfile.Set_SetFile("DevWeburl", value);
                DevWeburl = value;
            }
        }



        //获取系统路径属性
        public static string P_systemPath
        {
            // There is no setter, so the value is fixed for the process: the current AppDomain's
            // application base directory, read once and cached.
            get {
                if (SystemPath == "" || SystemPath == null)
                {
                    SystemPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                }
                return SystemPath; 
                }
        }

        

        //#################  用户cpuID ###################
        public static string P_UserCpuID
        {
            get
            {
                if (UserCpuID == "" || UserCpuID == null)
                {
                    // Computed by SolveVia.Safe.GetCpuID rather than read from the store; an empty
                    // result makes every read call it again.
                    UserCpuID = SolveVia.Safe.GetCpuID();
                }
                return UserCpuID;
            }
            // The setter discards the assigned value, so assignments compile but change nothing.
            set { ;}

        }

        //########## 软件生成日期 #################
        public static string P_FirstDate
        {
            get
            {
                if (FirstDate == "" || FirstDate == null)
                {
                    // Kept as the raw stored string; nothing here parses it as a date.
                    FirstDate = SolveVia.Setfile.Get_SetFile("FirstDate");
                }
                return FirstDate;
            }
            set
            {
                SolveVia.Setfile.Set_SetFile("FirstDate", value);
                FirstDate = value;
            }
        }

        //###################  验证文件变量 ######################
        public static string P_VarClass
        {
            get
            {
                if (VarClass == "" || VarClass == null)
                {
                    VarClass = SolveVia.Setfile.Get_SetFile("VarClass");
                }
                return VarClass;
            }
            set
            {
                SolveVia.Setfile.Set_SetFile("VarClass", value);
                VarClass = value;
            }
        }

        //########## 软件截止日期 #################
        public static string P_EndDate
        {
            // Like P_FirstDate, this is held and returned as the stored text, with no parsing or
            // comparison here.
            get
            {
                if (EndDate == "" || EndDate == null)
                {
                    EndDate = SolveVia.Setfile.Get_SetFile("EndDate");
                }
                return EndDate;
            }
            set
            {
                SolveVia.Setfile.Set_SetFile("EndDate", value);
                EndDate = value;
            }
        }

        //########### Alrolix 数据库连接字符串 #############
        public static string P_DatabaseConnectionString
        {
            get
            {
                if (DatabaseConnectionString == "" || DatabaseConnectionString == null)
                {
                    // A value assigned through the setter is used by later reads in this process
                    // and is also saved to the store.
                    DatabaseConnectionString = SolveVia.Setfile.Get_SetFile("DatabaseConnectionString");
                }
                return DatabaseConnectionString;
            }
            set
            {
                SolveVia.Setfile.Set_SetFile("DatabaseConnectionString", value);
                DatabaseConnectionString = value;
            }
        }
		
		//########### 服务器IP ############################
        public static string P_ServerIP
        {
            get { 
                    // Same pattern as the other settings, under the key ServerIP.
                    if  (ServerIP =="" || ServerIP== null )
                    {
                        ServerIP= SolveVia.Setfile.Get_SetFile("ServerIP");
                    }
                        return  ServerIP;
                }
            set { 
                    SolveVia.Setfile.Set_SetFile("ServerIP",value);
                   ServerIP=value;
                }
        }



        //############ 本机密钥 #########################
        public static string P_SystemLocalKey
        {
            get
            {

                // Read from the store like any other string setting; this class does nothing else
                // with the value.
                if (SystemLocalKey == "" || SystemLocalKey == null)
                {
                    SystemLocalKey = SolveVia.Setfile.Get_SetFile("SystemLocalKey");
                }
                return SystemLocalKey;
            }
            set
            {
                SolveVia.Setfile.Set_SetFile("SystemLocalKey", value);
                SystemLocalKey = value;
            }
        }


        //############ 科室名称 ########################
        public static string P_LISofficename
        {
            get
            {
                // Tests null before empty, which gives the same result as the other getters'
                // order.
                if (LISOfficename == null || LISOfficename=="")
                {
                    LISOfficename = SolveVia.Setfile.Get_SetFile("LISOfficename");
                }
                return LISOfficename;
            }
            set
            {
                SolveVia.Setfile.Set_SetFile("LISOfficename", value);
                LISOfficename = value;
            }
        }

        //############# 当前登陆用户ID  #################
        public static string P_LoginUserID
        {
            get
            {
                // Memory only: null until assigned, and never saved to the store.
                return LoginUserID;
            }
            set
            {
                LoginUserID = value;
            }
        }                

        //############# 当前登陆系室(科室) #################
        public static string P_LoginUserOffice
        {
            // Memory only, with no default value.
            get { return LoginUserOffice; }
            set {LoginUserOffice = value; }
        }

        //################# 当前用户编号  ##################
        public static string P_LoginUser
        {
            get
            {
                if (LoginUser == "" || LoginUser == null)
                {
                    // A missing user number is replaced by the placeholder "未登陆", which is written
                    // into the field, so later reads return it until a real number is set.
                    // Assigning null or "" brings the placeholder back on the next read.
                    LoginUser = "未登陆";
                }
                return LoginUser;
            }
            set
            {
                LoginUser = value;
            }
        }


        //################# 当前用户名 ####################
        public static string P_LoginUsername
        {
            get
            {
                if (LoginUsername == "" || LoginUsername == null)
                {
                    // Null is normalised to "", so this getter never returns null. PrintReport
                    // prints this name as the printing doctor and writes it to _DR_print.
                    LoginUsername = "";
                }
                return LoginUsername;
            }
            set
            {
                LoginUsername = value;
            }
        }

        //############# 用户登陆时间 ########################
        public static string P_LoginTime
        {
            get
            {
                if (LoginTime == "" || LoginTime == null)
                {
                    // Unlike the other login values, the login time and permissions are saved to
                    // the store, so a new process reads back what was last saved.
                    LoginTime = SolveVia.Setfile.Get_SetFile("LoginTime");
                }
                return LoginTime;
            }
            set
            {
                SolveVia.Setfile.Set_SetFile("LoginTime", value);
                LoginTime = value;
            }
        }



        //#############  用户权限 #################################
        public static string P_LoginPermissions
        {
            get
            {
                if (LoginPermissions == "" || LoginPermissions == null)
                {
                    LoginPermissions = SolveVia.Setfile.Get_SetFile("LoginPermissions");
                }
                return LoginPermissions;
            }
            set
            {
                SolveVia.Setfile.Set_SetFile("LoginPermissions", value);
                LoginPermissions = value;
            }
        }

        //################ 日志文件名称 ################
        public static string P_SystemLogFileName
        {
            get
            {
                if (SystemLogFileName == "" || SystemLogFileName == null)
                {
                    // The name is the date as yyyy-MM-dd under any culture, so it holds no '/'.
                    // Because it is cached, a long-running process keeps the first day's name
                    // after midnight.
                    SystemLogFileName = System.DateTime.Now.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture) + ".Log";
                }
                return SystemLogFileName;
            }
            // A value set here replaces the date-based name; setting null or "" makes the next
            // read rebuild it from the current date.
            set { SystemLogFileName = value ; }
        }
        //############# 共有属性定义 #############################
        private static  string   UserUnitname; 
        /// <summary>
        /// All of these fields start as null, which is what makes each getter load its value on
        /// first read.
        /// </summary>
        private static  string   UserUnitTel; 
        private static  string   UserUnitAddress; 
        private static  string   UserUnitOffice;  
        private static  string   UserUnitFAX; 
        private static  string   UserUnitPostalCode; 
        private static  string   UserUnitWebUrl; 
        //############# 线程同步标记 ################
        private static  string   _ThreadISOK;
        //############# 系统版本 ################
        private static  string   Sysversion; //LIS 软件版本号
        //############## 研发企业信息部分属性定义 ##########
        private static  string   DevCompany;
        /// <summary>
        /// Each Dev field backs one P_Dev property and is filled from its own store key on first
        /// read.
        /// </summary>
        private static  string   DevTel;
        private static  string   DevAdd;
        private static  string   DevFAX;
        private static  string   DevPostalCode;
        private static  string   DevWeburl;
        //############## cpu序列号 #########################
        private static  string   UserCpuID;    
        //############## 软件生成日期 #######################
        private static  string   FirstDate;
        //############### 验证文件变量 #######################
        private static  string   VarClass;
        /// <summary>
        /// Backs P_EndDate; like FirstDate, it holds the stored string as read.
        /// </summary>
        private static  string   EndDate;
             
        //############# 数据库连接 #############
        private static string DatabaseConnectionString;
        //############# Alrolix 服务器IP ##############
        private static  string   ServerIP;
        //############ 本机密钥 ###############
        private  static  string   SystemLocalKey;
        //########### 系统路径 ################
        private  static  string   SystemPath;
        //########## 当前登陆用户 #### 编号 ##############
        private  static  string   LoginUser;
        //###########  当前登陆用户名 ########################
        private  static  string   LoginUsername;
        //########## 登陆时间 #######################
        private  static  string   LoginTime;
        //############ 登陆用户ID ######################
        private  static  string   LoginUserID;
        //############# 登陆用户科室 ###################
        private static string LoginUserOffice;
        //############ 登陆用户权限 ###################
        private  static  string   LoginPermissions;
        //################ 日志文件名 ##########################
        private static  string   SystemLogFileName;
        //################ 科室名 ####################################
        private static  string   LISOfficename;
    }
}
