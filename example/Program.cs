// An ASCOM client's part and no more: it creates a driver by its ProgID and reads, sets, calls and
// waits on its members as the command line says; "register" and "unregister" call each driver's
// COM registration functions as regasm does.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;

static class Program
{
    [STAThread]
    static int Main(string[] args)
    {
        var asm = typeof(ASCOM.Alsavel.AAF).Assembly;
        if (args.Length == 1 && (args[0] == "register" || args[0] == "unregister"))
        {
            var hook = args[0] == "register" ? typeof(ComRegisterFunctionAttribute) : typeof(ComUnregisterFunctionAttribute);
            foreach (var t in asm.GetExportedTypes())
                foreach (var m in t.GetMethods(BindingFlags.Public | BindingFlags.Static).Where(m => m.IsDefined(hook)))
                {
                    m.Invoke(null, new object[] { t });
                    Console.WriteLine(args[0] + " " + t.FullName);
                }
            return 0;
        }

        // There is no COM here, so the ProgID is taken as the class's full name, as regasm gives it.
        var driver = (IDisposable)Activator.CreateInstance(asm.GetType(args[0], true));
        try
        {
            foreach (var arg in args.Skip(1))
                apply(driver, arg);
            return 0;
        }
        catch (Exception e)
        {
            if (e is TargetInvocationException) e = e.InnerException;
            Console.WriteLine(e.GetType().FullName + ": " + e.Message);
            return 1;
        }
        finally
        {
            driver.Dispose();
        }
    }

    /// <summary>
    /// Name reads or calls, Name=v1,v2 sets or calls with those values, Name==v waits for v.
    /// </summary>
    static void apply(object driver, string arg)
    {
        var type = driver.GetType();
        int eq = arg.IndexOf('=');
        string name = eq < 0 ? arg : arg.Substring(0, eq);
        var prop = type.GetProperty(name);
        if (eq >= 0 && eq + 1 < arg.Length && arg[eq + 1] == '=')
        {
            string want = arg.Substring(eq + 2);
            for (var until = DateTime.Now.AddSeconds(60); !format(prop.GetValue(driver)).Equals(want, StringComparison.OrdinalIgnoreCase); Thread.Sleep(100))
                if (DateTime.Now > until)
                    throw new TimeoutException(name + " did not reach " + want);
            Console.WriteLine(name + " = " + want);
            return;
        }
        string[] vals = eq < 0 ? new string[0] : arg.Substring(eq + 1).Split(',');
        if (prop != null && eq < 0)
            Console.WriteLine(name + " = " + format(prop.GetValue(driver)));
        else if (prop != null)
            prop.SetValue(driver, convert(vals[0], prop.PropertyType));
        else
        {
            var method = type.GetMethods().First(m => m.Name == name && m.GetParameters().Length == vals.Length);
            var ps = method.GetParameters();
            object result = method.Invoke(driver, vals.Select((v, i) => convert(v, ps[i].ParameterType)).ToArray());
            if (method.ReturnType != typeof(void))
                Console.WriteLine(name + " = " + format(result));
        }
    }

    static object convert(string val, Type type)
    {
        return Convert.ChangeType(val, type, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// An array gives its lengths and, for numbers, its smallest and largest values, else its items.
    /// </summary>
    static string format(object val)
    {
        var array = val as Array;
        if (array == null)
            return Convert.ToString(val, CultureInfo.InvariantCulture);
        string lengths = string.Join(" x ", Enumerable.Range(0, array.Rank).Select(array.GetLength));
        var items = array.Cast<object>();
        if (array.Length > 0 && items.First() is IConvertible && !(items.First() is string))
        {
            var nums = items.Select(Convert.ToDouble).ToArray();
            return string.Format(CultureInfo.InvariantCulture, "[{0}] min {1} max {2}", lengths, nums.Min(), nums.Max());
        }
        return "[" + lengths + "] " + string.Join(", ", items);
    }
}
