/*
 * Holds application-wide state as public static fields. Each field is mirrored by an upper-case
 * static property that reads and writes that same field directly, so a value set through either
 * name is seen through the other. Nothing here computes or validates values. Callers store data in
 * one place and read it elsewhere, so the order of those writes and reads is up to them. String
 * members start as null and boolean flags start as false until something assigns them.
 */
namespace Spider_Global_variables
{
    /// <summary>
    /// 作为全局用的变量
    /// </summary>
    public class Global
    {      
             #region 数据定义类全局变量

        /// <summary>
        /// Starts false, and only callers change it, through this field or through MAINTREEVIEW.
        /// </summary>
        public static bool maintreeview = false;//确定主界面中的列表使用类型

        /// <summary>
        /// Static fields keep their values for the life of the application domain, so a value
        /// written once stays until some caller overwrites it; this class has no reset.
        /// </summary>
        public static string url;//存放本概念下的URL
        public static string oneurl; //记录根目录URL
        public static string column_name;//栏目名字
        public static string column_id;//栏目编号
        public static string parent_id;//父编号
        public static string code;//分编码
        public static string web_column_name; //微博专栏专用栏目名
        public static string web_column_id;//微博专栏专用栏目编号
        public static string web_parent_id;//微博专栏专用父编号
        public static string web_code;//微博专用分编号

        /// <summary>
        /// The property qualifies the field with the class name but adds no logic, so assigning URL
        /// = null stores null with no check, like every accessor below.
        /// </summary>
        public static string URL
        {
            get { return Global.url; }
            set { Global.url = value; }
        }
        public static string ONEURL
        {
            get { return oneurl; }
            set { oneurl = value; }
        }

        public static string COLUMN_NAME
        {
            get { return column_name; }
            set { column_name = value; }
        }
        public static string COLUMN_ID
        {
            get { return column_id; }
            set { column_id = value; }
        }
        public static string PARENT_ID
        {
            get { return parent_id; }
            set { parent_id = value; }
        }
        public static string CODE
        {
            get { return code; }
            set { code = value; }
        }
        public static string WEB_COLUMN_NAME
        {
            get { return web_column_name; }
            set { web_column_name = value; }
        }
        public static string WEB_COLUMN_ID
        {
            get { return web_column_id; }
            set { web_column_id = value; }
        }
        public static string WEB_PARENT_ID
        {
            get { return web_parent_id; }
            set { web_parent_id = value; }
        }
        public static string WEB_CODE
        {
            get { return web_code; }
            set { web_code = value; }
        }    

        
        public static bool MAINTREEVIEW
        {
            get { return maintreeview; }
            set { maintreeview = value; }
        }        

        #endregion

        #region URL多的情况(主地址库)
        /// <summary>
        /// Both flags start false, and the two id strings stay null until assigned; nothing here
        /// ties an id to a flag, so callers must set them together.
        /// </summary>
        public static bool url_add_or_update = false; //记录要添加还是修改
        public static bool webxml = false; //判断是否是微博还有栏目修改之类
        public static string webxmlid;//记录WEBXML中的id
        public static string urlid; //记录URL库中的id


        public static bool URL_ADD_OR_UPDATE
        {
            get { return url_add_or_update; }
            set { url_add_or_update = value; }
        }

        public static bool WEBXML
        {
            get { return webxml; }
            set { webxml = value; }
        }
        public static string WEBXMLID
        {
            get { return webxmlid; }
            set { webxmlid = value; }
        }

        public static string URLID
        {
            get { return urlid; }
            set { urlid = value; }
        }
        #endregion

        #region URL少的情况

        /// <summary>
        /// None of these strings has an initializer, so each reads as null until a caller assigns
        /// it through the field or its upper-case property.
        /// </summary>
        public static string url_bianhao;
        public static string lable_name;
        public static string paicu;
        public static string tth;
        public static string bm;
        public static string bt;
        public static string bxbh;
        public static string bdbh;
        /// <summary>
        /// Unlike the strings around it, this flag is given an explicit starting value of false.
        /// </summary>
        public static bool updateurl = false;
        public static string N_Repeat;
        public static string URL_BIANHAO
        {
            get { return url_bianhao; }
            set { url_bianhao = value; }
        }
        public static string LABLE_NAME
        {
            get { return lable_name; }
            set { lable_name = value; }
        }
        public static string PAICU
        {
            get { return paicu; }
            set { paicu = value; }
        }
        public static string TTH
        {
            get { return tth; }
            set { tth = value; }
        }
        public static string BM
        {
            get { return bm; }
            set { bm = value; }
        }
        public static string BT
        {
            get { return bt; }
            set { bt = value; }
        }
        public static string BXBH
        {
            get { return bxbh; }
            set { bxbh = value; }
        }
        public static string BDBH
        {
            get { return bdbh; }
            set { bdbh = value; }
        }

        /// <summary>
        /// UPDATEURL only forwards to updateurl, so it reads false until set.
        /// </summary>
        public static bool UPDATEURL
        {
            get { return updateurl; }
            set { updateurl = value; }
        }

        /// <summary>
        /// The field N_Repeat and the property N_REPEAT differ only in letter case; C# treats them
        /// as two distinct members, and the property reads and writes the field.
        /// </summary>
        public static string N_REPEAT
        {
            get { return N_Repeat; }
            set { N_Repeat = value; }
        }
        #endregion
    }
}
