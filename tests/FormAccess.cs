/*
 * Reflection helpers that let tests read a form's private fields, walk its nested controls and
 * call its private handlers directly. Get reads an instance field by name, All yields every
 * descendant control depth-first, and Call invokes a method chosen by name and argument count.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Tests
{
    /// <summary>Reaches a form's own controls and handlers, as the designer wires them.</summary>
    public static class FormAccess
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Get<T>(this object form, string name)
        {
            return (T)form.GetType().GetField(name, Flags).GetValue(form);
        }

        /// <summary>Every control inside, at any depth.</summary>
        public static IEnumerable<System.Windows.Forms.Control> All(this System.Windows.Forms.Control parent)
        {
            foreach (System.Windows.Forms.Control c in parent.Controls)
            {
                yield return c;
                foreach (System.Windows.Forms.Control d in c.All()) yield return d;
            }
        }

        public static object Call(this object form, string method, params object[] args)
        {
            // The first method with a matching name and parameter count wins, so overloads with
            // the same count are not told apart by type.
            MethodInfo m = form.GetType().GetMethods(Flags).First(x => x.Name == method && x.GetParameters().Length == args.Length);
            try
            {
                return m.Invoke(form, args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrowing the inner exception lets tests see the handler's own exception type
                // instead of the reflection wrapper.
                throw e.InnerException;
            }
        }
    }
}
