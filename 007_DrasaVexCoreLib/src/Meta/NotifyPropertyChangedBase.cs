using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;

namespace DrasaVex.CoreLib.Meta {
  /// <summary>
  /// Базовый класс, обеспечивающий реализацию
  /// интерфейса уведомлений о смене значения свойств.
  /// </summary>
  /// <inheritdoc />
  public class NotifyPropertyChangedBase
                             : INotifyPropertyChanged {
    /// <summary>
    /// Обработчик событий смены свойств.
    /// </summary>
    private PropertyChangedEventHandler fPropertyChanged;

    /// <summary>
    /// Событие смены значения одного из свойств.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged {
      // Lock-free subscription: retry Combine until no other thread has replaced the delegate
      // between the read and the CompareExchange.
      add { 
        PropertyChangedEventHandler current = fPropertyChanged;
        PropertyChangedEventHandler localProperty;
        do {
          localProperty = current;
          PropertyChangedEventHandler newProperty
                 = (PropertyChangedEventHandler)Delegate.Combine(localProperty, value);
          // CompareExchange returns the value it found; if that differs from the snapshot, another
          // thread won the race and the loop rebuilds from the fresher value.
          current = Interlocked.CompareExchange(ref fPropertyChanged, newProperty, localProperty);
        } while (current != localProperty);
      }
      // Same compare-and-swap loop as add; removing a handler that was never added leaves the
      // delegate unchanged and the loop ends after one pass.
      remove { 
        PropertyChangedEventHandler current = fPropertyChanged;
        PropertyChangedEventHandler localProperty;
        do {
          localProperty = current;
          PropertyChangedEventHandler newProperty 
                 = (PropertyChangedEventHandler)Delegate.Remove(localProperty, value);
          current = Interlocked.CompareExchange(ref fPropertyChanged, newProperty, localProperty);
        } while (current != localProperty);
      }
    }


    /// <summary>
    /// "Дёргает" событие смены значения свойства объекта.
    /// </summary>
    /// <param name="aPropertyName">Наименование свойства.</param>
    protected void NotifyPropertyChanged([CallerMemberName] String aPropertyName = "") {
      // The field is read twice, so a handler removed on another thread between the check and the
      // call can leave it null at the call.
      if (fPropertyChanged != null)
        fPropertyChanged(this, new PropertyChangedEventArgs(aPropertyName));
    }


    /// <summary>
    /// "Дёргает" событие смены значения свойства объекта, посылая
    /// указанные аргументы события.
    /// </summary>
    /// <param name="aEventArgs">Аргументы события <c>PropertyChanged</c>.</param>
    protected void NotifyPropertyChanged(PropertyChangedEventArgs aEventArgs) {
      // Passes the caller's event args through unchanged, so one cached args instance can be
      // reused across notifications.
      if (fPropertyChanged != null)
        fPropertyChanged(this, aEventArgs);
    }


    /// <summary>
    /// Осуществляет безопасную с точки зрения событий смены свойств запись нового значения в указанное поле. 
    /// </summary>
    /// <param name="rValue">Поле, которое требуется изменить.</param>
    /// <param name="aNewValue">Новое значение поля.</param>
    /// <param name="aPropertyName">Свойство, извещающее об изменении.</param>
    protected void SetSimpleProperty(
        ref bool rValue, bool aNewValue,
        [CallerMemberName] String aPropertyName = "") {
      //  проверяем разницу новых и старых значений - если новое значение отличается, то
      if (rValue != aNewValue) {
        //  записываем значение и извещаем об изменении
        rValue = aNewValue;
        // Raises the event only after the field has been written, so handlers reading the property
        // see the new value; equal values raise nothing.
        if (fPropertyChanged != null)
          fPropertyChanged(this, new PropertyChangedEventArgs(aPropertyName));

      }
    }


    /// <summary>
    /// Осуществляет безопасную с точки зрения событий смены свойств запись нового значения в указанное поле. 
    /// </summary>
    /// <param name="rValue">Поле, которое требуется изменить.</param>
    /// <param name="aNewValue">Новое значение поля.</param>
    /// <param name="aEventArgs">Аргументы события <c>PropertyChanged</c>.</param>
    protected void SetSimpleProperty(
        ref bool rValue, bool aNewValue,
PropertyChangedEventArgs aEventArgs) {
      //  проверяем разницу новых и старых значений - если новое значение отличается, то
      if (rValue != aNewValue) {
        //  записываем значение и извещаем об изменении
        rValue = aNewValue;
        // Same rule as the overload above, but with caller-supplied args instead of ones built
        // from the member name.
        if (fPropertyChanged != null)
          fPropertyChanged(this, aEventArgs);

      }
    }
  }
}
