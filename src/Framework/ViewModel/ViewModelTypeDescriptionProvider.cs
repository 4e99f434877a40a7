/*
 * Gives data binding a per-instance type descriptor that adds one "<name>Changed" event for each
 * view-model property. GetTypeDescriptor wraps the default descriptor in a Descriptor, and its
 * GetEvents appends a ChangedEventDescriptor for each entry of the view model's Properties. A
 * subscriber's EventHandler goes through AddEventHandler, which turns it into a PropertyChanged
 * handler filtered by property name. The handler and its wrapper are kept as a pair in a shared
 * map, so RemoveEventHandler can detach the same wrapper later.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Framework.ViewModel {
    /// <summary>
    /// Mono's WinForms bindings follow a data source only through "&lt;property&gt;Changed" events
    /// that TypeDescriptor reports, not through INotifyPropertyChanged. This provider reports such
    /// an event for every registered view-model property, raised by the view model's
    /// PropertyChanged notices for that property.
    /// </summary>
    public class ViewModelTypeDescriptionProvider : TypeDescriptionProvider {
        /// <summary>
        /// The parent is the provider for object, so attributes, properties and the base events all
        /// come from the default reflection descriptors.
        /// </summary>
        public ViewModelTypeDescriptionProvider()
            : base(TypeDescriptor.GetProvider(typeof(object))) {
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance) {
            // The instance is null when only a type is queried; a non-view-model instance also
            // gives null, and then GetEvents returns the base events unchanged.
            return new Descriptor(base.GetTypeDescriptor(objectType, instance), instance as IViewModel);
        }

        private sealed class Descriptor : CustomTypeDescriptor {
            private readonly IViewModel _viewModel;

            public Descriptor(ICustomTypeDescriptor parent, IViewModel viewModel)
                : base(parent) {
                _viewModel = viewModel;
            }

            public override EventDescriptorCollection GetEvents() {
                // Routes the parameterless overload through the filtered one, so both paths add
                // the Changed events.
                return GetEvents(null);
            }

            public override EventDescriptorCollection GetEvents(Attribute[] attributes) {
                EventDescriptorCollection events = base.GetEvents(attributes);
                if (_viewModel == null) {
                    return events;
                }

                var list = new List<EventDescriptor>();
                foreach (EventDescriptor ev in events) {
                    list.Add(ev);
                }
                // Adds one event per Properties entry, named from ActualName: an ActualName of "X"
                // gives an event "XChanged".
                foreach (Property prop in _viewModel.Properties) {
                    list.Add(new ChangedEventDescriptor(prop.ActualName, _viewModel.GetType()));
                }

                return new EventDescriptorCollection(list.ToArray());
            }
        }

        private sealed class ChangedEventDescriptor : EventDescriptor {
            private static readonly Dictionary<Delegate, PropertyChangedEventHandler> _hooks = new Dictionary<Delegate, PropertyChangedEventHandler>();

            private readonly string _propName;
            private readonly Type _componentType;

            public ChangedEventDescriptor(string propName, Type componentType)
                : base(propName + "Changed", null) {
                _propName = propName;
                _componentType = componentType;
            }

            public override Type ComponentType { get { return _componentType; } }
            public override Type EventType { get { return typeof(EventHandler); } }
            public override bool IsMulticast { get { return true; } }

            /// <summary>
            /// The component must implement INotifyPropertyChanged, or the cast below throws
            /// InvalidCastException.
            /// </summary>
            public override void AddEventHandler(object component, Delegate value) {
                EventHandler handler = (EventHandler)value;
                // The wrapper fires only for this descriptor's property, and it replaces the
                // sender with the component and the arguments with EventArgs.Empty to fit
                // EventHandler.
                PropertyChangedEventHandler hook = (sender, e) => {
                    if (e.PropertyName == _propName) {
                        handler(component, EventArgs.Empty);
                    }
                };
                // The map is static and shared by every descriptor and thread, hence the lock; it
                // is keyed by the subscriber's own delegate.
                lock (_hooks) {
                    _hooks[value] = hook;
                }
                ((INotifyPropertyChanged)component).PropertyChanged += hook;
            }

            public override void RemoveEventHandler(object component, Delegate value) {
                PropertyChangedEventHandler hook;
                lock (_hooks) {
                    // A delegate that was never added is ignored.
                    if (!_hooks.TryGetValue(value, out hook)) {
                        return;
                    }
                    _hooks.Remove(value);
                }
                ((INotifyPropertyChanged)component).PropertyChanged -= hook;
            }
        }
    }
}
