/*
 * Base for view models, providing property-change notification and a Dispose hook that subclasses
 * fill in through OnDispose. DoPropertyChanged routes through the virtual OnPropertyChanged, which
 * raises PropertyChanged only when handlers are attached. DoPropertiesChanged sends an empty name,
 * which WPF bindings treat as every property having changed. Because of the Conditional attribute,
 * calls to VerifyPropertyName exist only in DEBUG builds.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;

namespace LucidWPF.ViewModel
{
    public abstract class AbstractViewModel : INotifyPropertyChanged, IDisposable
    {
        public virtual string DisplayName { get; protected set; }

        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public void VerifyPropertyName(string propertyName)
        {          
            // An empty name is skipped because it means all properties. Any other name must match
            // a property that TypeDescriptor finds on the runtime type.
            if (propertyName != String.Empty && TypeDescriptor.GetProperties(this)[propertyName] == null)
            {
                string msg = "Invalid property name: " + propertyName;

                if (ThrowOnInvalidPropertyName)
                    throw new Exception(msg);
            }
        }

        protected virtual bool ThrowOnInvalidPropertyName { get; private set; }

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion // INotifyPropertyChanged Members

        protected internal void DoPropertyChanged(string property)
        {
            OnPropertyChanged(property);
        }

        protected virtual void DoPropertiesChanged()
        {
            if(PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(string.Empty));
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if(PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public void Dispose()
        {
            OnDispose();
        }

        protected virtual void OnDispose()
        {
        }
    }
}
