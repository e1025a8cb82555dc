/*
 * Describes one parameter of a device action: its name, type, range, unit and enum definition,
 * plus a numeric Value that raises PropertyChanged when it changes. BaseType lists the value kinds
 * this class and DeviceAction share.
 */
using System;
using System.ComponentModel;

namespace Thorlabs.PluginInterfaces
{
    public class ActionParameter:INotifyPropertyChanged
    {
        public string Name { get; set; }
        
        public BaseType ParamType { get; set; }
        
        public double Max { get; set; }
        
        public double Min { get; set; }

        public string Unit { get; set; }
         
        public string EnumDefinition { get; set; }
        private double _value;

        public double Value
        {
            get { return _value; }

            set
            {
                // Changes smaller than 0.000001 are ignored and raise no event; for example,
                // setting 2.0000005 when Value is 2 keeps 2.
                if (Math.Abs(_value - value) < 0.000001)
                    return;
                _value = value;
                OnNotifyPropertyChanged("Value");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnNotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public enum BaseType
    {
        Void,

        Int,

        Double,

        String,

        Enum
    }
}
