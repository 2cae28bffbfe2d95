/*
 * The factory classes reach the engine through these helpers. GetType loads the engine module into
 * the shared static field once, then finds types by prefixed name. CreateObject constructs those
 * types. InvokeStaticMethod and GetSurveyByPortalId call their static methods and trace the time
 * taken by each phase.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace WelviTix
{
    /// <summary>
    /// Loads the engine module on first use and resolves "WelviTix." types from it by name.
    /// </summary>
    static class ImplementationAssembly
    {
        /// <summary>
        /// Null until the first successful load; afterwards GetType skips all path work.
        /// </summary>
        static Assembly _assembly;

        /// <summary>
        /// Gets the .Net or C++/CLI assembly type based on its name.
        /// </summary>
        /// <param name="type">Name of the type (e.g. "Survey", "Context"...)</param>
        /// <returns>The type if it is found, null otherwise.</returns>
        public static Type GetType(string type)
        {
            // For example, GetType("Survey") asks the loaded module for "WelviTix.Survey".
            if (_assembly != null)
                return _assembly.GetType("WelviTix." + type);

            // CodeBase is a URI string, hence the Uri step to reach a local file path.
            Uri assemblyUri = new Uri(Assembly.GetExecutingAssembly().CodeBase);

            string dirName = Path.GetDirectoryName(assemblyUri.LocalPath);
            if (dirName == null)
                return null;

            Uri assemblyDirUri = new Uri(dirName);

            // Adds the AppDomain's relative search path to this process's PATH so that native DLLs
            // loaded later can also be found there.
            string path = Environment.GetEnvironmentVariable("PATH") + ';' + AppDomain.CurrentDomain.RelativeSearchPath;
            Environment.SetEnvironmentVariable("PATH", path, EnvironmentVariableTarget.Process);

            // Picks the module beside this library by process bitness; a failed load throws and
            // leaves _assembly null, so a later call retries.
            _assembly = Assembly.UnsafeLoadFrom(Path.Combine(assemblyDirUri.LocalPath, Environment.Is64BitProcess ? "WelviTixInternal64.dll" : "WelviTixInternal32.dll"));
            if (_assembly == null) return null;
            return _assembly.GetType("WelviTix." + type);
        }
        public static object CreateObject(string className, params object[] constructorParameters)
        {
            Type type = GetType(className);
            if (type == null)
                return null;

            // No arguments, as in CreateObject("Context"), means the parameterless constructor;
            // otherwise Activator picks one matching the argument types.
            if (constructorParameters == null || constructorParameters.Length == 0)
                return Activator.CreateInstance(type);
            else
                return Activator.CreateInstance(type, constructorParameters);
        }

        public static T CreateObject<T>(string className, params object[] constructorParameters)
        {
            return (T)CreateObject(className, constructorParameters);
        }

        /// <summary>
        /// Finds the method by name alone, so GetMethod throws AmbiguousMatchException if the
        /// engine type has several public overloads of that name.
        /// </summary>
        public static T InvokeStaticMethod<T>(string className, string methodName, params object[] parameters)
        {
            var sw = new Stopwatch();

            sw.Start();
            // The type and method are not null-checked, so a missing class or method surfaces as
            // an exception in the next step.
            Type type = GetType(className);
            sw.Stop();

            var t1 = sw.ElapsedMilliseconds;
            sw.Reset();
            
            sw.Start();
            var method = type.GetMethod(methodName);
            sw.Stop();

            var t2 = sw.ElapsedMilliseconds;
            sw.Reset();

            sw.Start();
            // Engine exceptions arrive wrapped in TargetInvocationException; a void method yields
            // null, which casts fine for T = object.
            T res =  (T)method.Invoke(null, parameters);
            sw.Stop();

            var t3 = sw.ElapsedMilliseconds;
            
            // Times are whole milliseconds, so quick phases print 0ms; on the first call, the
            // GetType time includes the module load.
            Trace.WriteLine(string.Format("Method '{0}'\n\tGetType: {1}ms\n\tGetMethod: {2}ms\n\tInvoke: {3}ms", methodName, t1, t2, t3));
            return res;
        }

        public static T InvokeStaticMethod<T>(string className, string methodName, Type[] types, params object[] parameters)
        {
            var sw = new Stopwatch();

            sw.Start();
            Type type = GetType(className);
            sw.Stop();

            var t1 = sw.ElapsedMilliseconds;
            sw.Reset();
            
            sw.Start();
            var method = type.GetMethod(methodName, types);
            sw.Stop();

            var t2 = sw.ElapsedMilliseconds;
            sw.Reset();

            sw.Start();
            T res = (T)method.Invoke(null, parameters);
            sw.Stop();

            var t3 = sw.ElapsedMilliseconds;

            Trace.WriteLine(string.Format("Method '{0}'\n\tGetType: {1}ms\n\tGetMethod: {2}ms\n\tInvoke: {3}ms", methodName, t1, t2, t3));
            return res;
        }

        public static ISurvey GetSurveyByPortalId(IContext context, int id, System.Collections.Generic.IEnumerable<SurveyComponent> surveyComponents)
        {
            Stopwatch sw = new Stopwatch();

            sw.Start();
            Type type = GetType("Survey");
            sw.Stop();

            var t1 = sw.ElapsedMilliseconds;
            sw.Reset();

            sw.Start();
            var method = type.GetMethod("GetSurveyByPortalId",
                new[] {
            typeof(IContext),
            typeof(int),
            typeof(System.Collections.Generic.IEnumerable<SurveyComponent>)
        }
            );
            sw.Stop();

            var t2 = sw.ElapsedMilliseconds;
            sw.Reset();

            sw.Start();
            // A typed delegate calls the method directly, so engine exceptions are not wrapped;
            // CreateDelegate throws ArgumentException unless the signature matches exactly.
            var func =
                (Func<IContext, int, System.Collections.Generic.IEnumerable<SurveyComponent>, ISurvey>)
                    method.CreateDelegate(typeof(Func<IContext, int, System.Collections.Generic.IEnumerable<SurveyComponent>, ISurvey>));
            var res = func(context, id, surveyComponents);
            sw.Stop();

            var t3 = sw.ElapsedMilliseconds;
            Trace.WriteLine(string.Format("GetSurveyByPortalId\n\tGetType: {0}ms\n\tGetMethod: {1}ms\n\tFunc call: {2}ms", t1, t2, t3));

            return res;
        }
    }
}
