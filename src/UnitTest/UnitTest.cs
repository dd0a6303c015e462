[assembly: NUnit.Framework.Apartment(System.Threading.ApartmentState.STA)]

namespace SCSFContrib.CompositeUI.WPF.UnitTest {
    using System;
    using System.IO;
    using System.Reflection;
    using NUnit.Framework;

    public abstract class UnitTest {
        [SetUp]
        public void SetUp() {
            SetUpCore();
        }

        protected virtual void SetUpCore() {
        }

        /// <summary>
        /// Runs the named private method of a new instance of this fixture, set up afresh, in a new app domain.
        /// </summary>
        protected void ExecuteInSeparateAppDomain(string methodName) {
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = Path.GetDirectoryName(GetType().Assembly.Location);
            AppDomain domain = AppDomain.CreateDomain(methodName, null, setup);
            try {
                domain.SetData("type", GetType().AssemblyQualifiedName);
                domain.SetData("methodName", methodName);
                domain.DoCallBack(Execute);
            } finally {
                AppDomain.Unload(domain);
            }
        }

        static void Execute() {
            AppDomain domain = AppDomain.CurrentDomain;
            UnitTest test = (UnitTest)Activator.CreateInstance(Type.GetType((string)domain.GetData("type")));
            test.SetUp();
            MethodInfo method = test.GetType().GetMethod((string)domain.GetData("methodName"), BindingFlags.Instance | BindingFlags.NonPublic);
            // A delegate, unlike MethodInfo.Invoke, lets the method's own exception reach the caller.
            ((Action)Delegate.CreateDelegate(typeof(Action), test, method))();
        }
    }
}
