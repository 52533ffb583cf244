// Stand-in for the Ajax.NET library (Ajax.dll), which no registry serves: only the members this site calls.
using System;
using System.Reflection;
using System.Web;
using System.Web.UI;

namespace Ajax
{
    [AttributeUsage(AttributeTargets.Method)]
    public class AjaxMethodAttribute : Attribute
    {
    }

    public class Utility
    {
        // Answers a POST of ajaxmethod=Type.Method, a0, a1, ...; else gives the page a script object per type
        public static void RegisterTypeForAjax(Type type)
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)context.Handler;
            string script = "var " + type.Name + " = {";
            foreach (MethodInfo method in type.GetMethods())
            {
                if (!method.IsDefined(typeof(AjaxMethodAttribute), true))
                    continue;
                string name = type.Name + "." + method.Name;
                if (context.Request.Form["ajaxmethod"] == name)
                {
                    ParameterInfo[] parameters = method.GetParameters();
                    object[] args = new object[parameters.Length];
                    for (int i = 0; i < args.Length; i++)
                        args[i] = Convert.ChangeType(context.Request.Form["a" + i], parameters[i].ParameterType);
                    context.Response.Write(method.Invoke(type.IsInstanceOfType(page) ? page : Activator.CreateInstance(type), args));
                    context.Response.End();
                }
                script += method.Name + ": function () { AjaxCall('" + name + "', arguments); },";
            }
            // The callback gets the raw response text as value and no error field, whereas
            // Ajax.NET's response object also carries an error.
            page.ClientScript.RegisterClientScriptBlock(typeof(Utility), "AjaxCall", "function AjaxCall(method, args) { var n = args.length - 1, body = new URLSearchParams({ ajaxmethod: method });"
                + " for (var i = 0; i < n; i++) body.append('a' + i, args[i]);"
                + " fetch(location.href, { method: 'POST', body: body }).then(r => r.text()).then(text => args[n]({ value: text })); }", true);
            page.ClientScript.RegisterClientScriptBlock(type, type.Name, script + "};", true);
        }
    }
}
