// Stand-in for the Ninject container (stubs/, see README): only what the DALResolver classes call.
// A binding maps a service type and a name to an implementation type; Get creates a new instance
// of the type bound under that name each time, as a transient binding does.
using System;
using System.Collections.Generic;

namespace Ninject
{
    public class ActivationException : Exception
    {
        public ActivationException(string message) : base(message) { }
    }

    public interface IBindingNamedSyntax
    {
        IBindingNamedSyntax Named(string name);
    }

    public interface IBindingToSyntax<T>
    {
        IBindingNamedSyntax To<TImplementation>() where TImplementation : T;
    }

    public interface IKernel
    {
        IBindingToSyntax<T> Bind<T>();
        T Get<T>(string name);
    }

    public class StandardKernel : IKernel
    {
        private readonly List<Binding> bindings = new List<Binding>();

        public IBindingToSyntax<T> Bind<T>()
        {
            return new BindingSyntax<T>(this);
        }

        public T Get<T>(string name)
        {
            // The last binding made for the name wins, as the DALResolver registers one per option.
            for (int i = bindings.Count - 1; i >= 0; i--)
            {
                var binding = bindings[i];
                if (binding.Service == typeof(T) && binding.Implementation != null && binding.Name == name)
                {
                    return (T)Activator.CreateInstance(binding.Implementation);
                }
            }
            throw new ActivationException(string.Format("No matching bindings are available for {0} named '{1}'.", typeof(T).Name, name));
        }

        private class Binding : IBindingNamedSyntax
        {
            public Type Service;
            public Type Implementation;
            public string Name;

            public IBindingNamedSyntax Named(string name)
            {
                Name = name;
                return this;
            }
        }

        private class BindingSyntax<T> : IBindingToSyntax<T>
        {
            private readonly StandardKernel kernel;

            public BindingSyntax(StandardKernel kernel)
            {
                this.kernel = kernel;
            }

            public IBindingNamedSyntax To<TImplementation>() where TImplementation : T
            {
                var binding = new Binding { Service = typeof(T), Implementation = typeof(TImplementation) };
                kernel.bindings.Add(binding);
                return binding;
            }
        }
    }
}
