/*
 * Extension methods here read a DevExpress editor's EditValue and convert it to int, decimal,
 * DateTime, string or an enum. A queue class holds posted events back until the Windows Forms
 * application goes idle. Each converter treats null and DBNull as missing and branches on the
 * exact runtime type. Numbers outside the target range yield the default or null instead of an
 * exception, and strings are handed to CoreLib parsing helpers. The enum readers fall back to
 * EditValue_Int32 for values that are not enums. IdleEventsQueue keeps posted items in FIFO order.
 * After AttachToSystemEvents, each Application.Idle raise drains the queue through OnPostedEvent
 * until it is detached or disposed.
 */
using System;
using System.Collections.Generic;

using DevExpress.Utils;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Layout;

using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Common.DxUtils1
    {
    #region Methods extensions of BaseEdit objects

    public static class DxTextEditUtils
        {
        /// <summary>
        /// Types are matched with GetType() equality, so a boxed enum matches no branch and returns
        /// aDefault. Fractions are cut toward zero: a decimal 12.9 gives 12 and a double -3.7 gives
        /// -3. A value of any type not listed also returns aDefault.
        /// </summary>
        public static int EditValue_Int32(this TextEdit aEditor, int aDefault = 0)
            {
            object number = aEditor.EditValue;
            if (number == null)               return aDefault;
            if (Convert.IsDBNull(number))     return aDefault;
            Type numberType = number.GetType();

            if (numberType == typeof(Int32))  return (int)     number;
            if (numberType == typeof(Int16))  return (short)   number;
            if (numberType == typeof(UInt16)) return (ushort)  number;
            if (numberType == typeof(Byte))   return (byte)    number;
            if (numberType == typeof(SByte))  return (sbyte)   number;
            if (numberType == typeof(decimal))
                {
                decimal val = (decimal)number;
                // The range is tested before the cast because an explicit decimal-to-int cast
                // throws OverflowException when out of range. For example, 3000000000m returns
                // aDefault.
                if (val < Int32.MinValue || val > Int32.MaxValue) return aDefault;
                return (int)val;
                }

            // Parsing is left to the CoreLib StableToInt helper, which receives the same default.
            if (numberType == typeof(string)) return ((string)number).StableToInt(aDefault);
            if (numberType == typeof(Double))
                {
                double val = (double)number;
                // Out-of-range floating values are rejected here because casting them to int in an
                // unchecked context does not give a meaningful result.
                if (val < Int32.MinValue || val > Int32.MaxValue) return aDefault;
                return (int)val;
                }
            if (numberType == typeof(Single))
                {
                float val = (float)number;
                if (val < Int32.MinValue || val > Int32.MaxValue) return aDefault;
                return (int)val;
                }
            if (numberType == typeof(Int64))
                {
                long val = (long)number;
                if (val < Int32.MinValue || val > Int32.MaxValue) return aDefault;
                return (int)val;
                }
            // Unsigned types cannot be negative, so only the upper bound is tested.
            if (numberType == typeof(UInt64))
                {
                UInt64 val = (UInt64)number;
                if (val > Int32.MaxValue) return aDefault;
                return (int)val;
                }
            if (numberType == typeof(UInt32))
                {
                UInt32 val = (UInt32)number;
                if (val > Int32.MaxValue) return aDefault;
                return (int)val;
                }
            return aDefault;
            }
        /// <summary>
        /// This follows the same branches as EditValue_Int32, but returns null for a missing,
        /// unparseable or out-of-range value. That lets callers tell a real 0 apart from no value.
        /// </summary>
        public static int? EditValue_NuInt32 (this TextEdit aEditor)
            {
            object number = aEditor.EditValue;
            if (number == null)                  return null;
            if (Convert.IsDBNull(number))        return null;
            Type numberType = number.GetType();
            if (numberType == typeof(Int32))     return (int)     number;
            if (numberType == typeof(Int16))     return (int)     (short)   number;
            if (numberType == typeof(UInt16))    return (int)     (ushort)  number;
            if (numberType == typeof(Byte))      return (int)     (byte)    number;
            if (numberType == typeof(SByte))     return (int)     (sbyte)   number;
            if (numberType == typeof(decimal))
                {
                decimal val = (decimal)number;
                if (val < Int32.MinValue || val > Int32.MaxValue) return null;
                return (int)val;
                }

            if (numberType == typeof(string))
                {
                int val;
                // A string yields a number only when TryStrToInt reports success; otherwise the
                // result is null.
                if (((string)number).TryStrToInt(out val)) return val;
                return null;
                }
            if (numberType == typeof(Double))
                {
                double val = (double)number;
                if (val < Int32.MinValue || val > Int32.MaxValue) return null;
                return (int)val;
                }
            if (numberType == typeof(Single))
                {
                float val = (float)number;
                if (val < Int32.MinValue || val > Int32.MaxValue) return null;
                return (int)val;
                }
            if (numberType == typeof(Int64))
                {
                long val = (long)number;
                if (val < Int32.MinValue || val > Int32.MaxValue) return null;
                return (int)val;
                }
            if (numberType == typeof(UInt64))
                {
                UInt64 val = (UInt64)number;
                if (val > Int32.MaxValue) return null;
                return (int)val;
                }
            if (numberType == typeof(UInt32))
                {
                UInt32 val = (UInt32)number;
                if (val > Int32.MaxValue) return null;
                return (int)val;
                }
            return null;
            }

        //-----------------------------------------------------------------------------

        public static decimal EditValue_Decimal (this TextEdit aEditor, decimal aDefault = 0.0M)
            {
            // Every integral type fits in decimal, so those branches convert without a range test.
            // Only double and float are bounded below, for example 1e30 returns aDefault.
            object number = aEditor.EditValue;
            if (number == null)                  return aDefault;
            if (Convert.IsDBNull(number))        return aDefault;
            Type numberType = number.GetType();
            if (numberType == typeof(Decimal))   return (decimal) number;
            if (numberType == typeof(Int32))     return (decimal) (int)     number;
            if (numberType == typeof(UInt32))    return (decimal) (uint)    number;
            if (numberType == typeof(Int16))     return (decimal) (short)   number;
            if (numberType == typeof(UInt16))    return (decimal) (ushort)  number;
            if (numberType == typeof(Byte))      return (decimal) (byte)    number;
            if (numberType == typeof(SByte))     return (decimal) (sbyte)   number;
            if (numberType == typeof(Int64))     return (decimal) (long)    number;
            if (numberType == typeof(UInt64))    return (decimal) (ulong)   number;

            if (numberType == typeof(string))    return ((string)number).StableToDecimal(aDefault);
            if (numberType == typeof(Double))
                {
                double val = (double)number;
                // The decimal limits are converted to double so they can be compared with the
                // input before the cast.
                if (val < (double)Decimal.MinValue || val > (double)Decimal.MaxValue) return aDefault;
                return (decimal)(double)val;
                }
            if (numberType == typeof(Single))
                {
                float val = (float)number;
                if (val < (float)Decimal.MinValue || val > (float)Decimal.MaxValue) return aDefault;
                return (decimal)(float)val;
                }
            return aDefault;
            }
        public static decimal? EditValue_NuDecimal (this TextEdit aEditor)
            {
            // This has the same branches as EditValue_Decimal, with null in place of the default
            // for missing, unparseable or out-of-range input.
            object number = aEditor.EditValue;
            if (number == null)                  return null;
            if (Convert.IsDBNull(number))        return null;
            Type numberType = number.GetType();
            if (numberType == typeof(Decimal))   return (decimal) number;
            if (numberType == typeof(Int32))     return (decimal) (int)     number;
            if (numberType == typeof(UInt32))    return (decimal) (uint)    number;
            if (numberType == typeof(Int16))     return (decimal) (short)   number;
            if (numberType == typeof(UInt16))    return (decimal) (ushort)  number;
            if (numberType == typeof(Byte))      return (decimal) (byte)    number;
            if (numberType == typeof(SByte))     return (decimal) (sbyte)   number;
            if (numberType == typeof(Int64))     return (decimal) (long)    number;
            if (numberType == typeof(UInt64))    return (decimal) (ulong)   number;

            if (numberType == typeof(string))
                {
                decimal val;
                // Null is returned when TryStrToDecimal fails, so a malformed string does not
                // become 0.
                if (((string)number).TryStrToDecimal(out val)) return val;
                return null;
                }
            if (numberType == typeof(Double))
                {
                double val = (double)number;
                if (val < (double)Decimal.MinValue || val > (double)Decimal.MaxValue) return null;
                return (decimal)(double)val;
                }
            if (numberType == typeof(Single))
                {
                float val = (float)number;
                if (val < (float)Decimal.MinValue || val > (float)Decimal.MaxValue) return null;
                return (decimal)(float)val;
                }
            return null;
            }

        //-----------------------------------------------------------------------------
        public static DateTime? EditValue_Date (this TextEdit aEditor)
            {
            // Only a DateTime or a string that TryStrToDate accepts produces a date. Any other
            // type, including numbers, returns null.
            object aDate = aEditor.EditValue;
            if (aDate == null)            return null;
            if (Convert.IsDBNull(aDate))  return null;
            Type dateType = aDate.GetType();
            if (dateType == typeof(DateTime)) return (DateTime)aDate;

            if (dateType == typeof(string))
                {
                DateTime? d;
                if (((string)aDate).TryStrToDate(out d)) return d;
                return null;
                }
            return null;
            }

        //-----------------------------------------------------------------------------
        public static string EditValue_String  (this TextEdit aEditor)
            {
            // A string is returned as it is, and listed numeric types are formatted through
            // StableToString. Any other type, such as bool or DateTime, yields null rather than
            // its ToString text.
            object Value = aEditor.EditValue;
            if (Value == null)            return null;
            if (Convert.IsDBNull(Value))  return null;
            Type TypeValue = Value.GetType();
            if (TypeValue == typeof(String))
                return (string) Value;

            if (TypeValue == typeof(Int32))  return ((int)    Value).StableToString();
            if (TypeValue == typeof(Int16))  return ((short)  Value).StableToString();
            if (TypeValue == typeof(UInt16)) return ((ushort) Value).StableToString();
            if (TypeValue == typeof(byte))   return ((byte)   Value).StableToString();
            if (TypeValue == typeof(sbyte))  return ((sbyte)  Value).StableToString();

            if (TypeValue == typeof(Decimal)) return ((decimal) Value).StableToString();

            if (TypeValue == typeof(Double)) return ((double) Value).StableToString();
            if (TypeValue == typeof(Single)) return ((float)  Value).StableToString();

            if (TypeValue == typeof(Int64))  return ((long)   Value).StableToString();
            if (TypeValue == typeof(UInt64)) return ((ulong)  Value).StableToString();
            if (TypeValue == typeof(UInt32)) return ((UInt32) Value).StableToString();
            return null;
            }

        /// <summary>
        /// There are three paths. A value already of type T is returned directly. Any other enum is
        /// mapped through its int value, so a member with value 2 becomes T's member with value 2.
        /// Everything else goes through EditValue_Int32, with aDefault converted to int as the
        /// fallback, so unreadable input gives back aDefault's member.
        /// </summary>
        public static T EditValue_Enum<T>(this TextEdit aEditor, T aDefault = default(T)) where T : struct
            {
            object Value = aEditor.EditValue;
            if (Value == null)            return aDefault;
            if (Convert.IsDBNull(Value))  return aDefault;
            Type TypeValue = Value.GetType();
            if (TypeValue == typeof(T))
                return (T) Value;
            if (TypeValue.IsEnum)
                {
                int VInt32 = CoreLib.Meta.CastTo<int>.From(Value);
                return CoreLib.Meta.CastTo<T>.From(VInt32);
                }
            int aDefaultInt32 = CoreLib.Meta.CastTo<int>.From(aDefault);
            return CoreLib.Meta.CastTo<T>.From(aEditor.EditValue_Int32(aDefaultInt32));
            }
        /// <summary>
        /// Only null and DBNull give null. Non-enum input goes through EditValue_Int32 with
        /// fallback 0, so an unparseable value yields the member whose value is 0, not null.
        /// </summary>
        public static T? EditValue_NuEnum<T>(this TextEdit aEditor) where T : struct
            {
            object Value = aEditor.EditValue;
            if (Value == null) return null;
            if (Convert.IsDBNull(Value)) return null;
            Type TypeValue = Value.GetType();
            if (TypeValue == typeof(T))
                return (T)Value;
            if (TypeValue.IsEnum)
                {
                int VInt32 = CoreLib.Meta.CastTo<int>.From(Value);
                return CoreLib.Meta.CastTo<T>.From(VInt32);
                }
            return CoreLib.Meta.CastTo<T>.From(aEditor.EditValue_Int32(0));
            }
        }

    public static class DxBaseEditUtils
        {
        /// <summary>
        /// A null editor is accepted and reported as empty, just like a null or DBNull EditValue.
        /// </summary>
        public static bool IsEmptyEditValue(this BaseEdit aEdit)
            {
            if (aEdit == null) return true;
            if (aEdit.EditValue == null) return true;
            if (Convert.IsDBNull(aEdit.EditValue)) return true;
            return false;
            }
        public static bool IsNonEmptyEditValue(this BaseEdit aEdit)
            {
            return (!aEdit.IsEmptyEditValue());
            }

        /// <summary>
        /// Apart from the empty cases, no type test is made; the whole conversion is left to
        /// CoreLib.Meta.CastTo.
        /// </summary>
        public static T GetValueDenull<T>(this BaseEdit aEdit, T aDefault = default(T)) where T : struct
            {
            if (aEdit == null) return aDefault;
            if (aEdit.EditValue == null) return aDefault;
            if (Convert.IsDBNull(aEdit.EditValue)) return aDefault;
            return CoreLib.Meta.CastTo<T>.From(aEdit.EditValue);
            }
        /// <summary>
        /// This is the nullable counterpart of GetValueDenull: empty cases give null, and
        /// everything else goes through CastTo.
        /// </summary>
        public static T? GetValueOrNull<T>(this BaseEdit aEdit) where T : struct
            {
            if (aEdit == null) return null;
            if (aEdit.EditValue == null) return null;
            if (Convert.IsDBNull(aEdit.EditValue)) return null;
            return CoreLib.Meta.CastTo<T>.From(aEdit.EditValue);
            }
        }

    #endregion

    //One thread version
    public class IdleEventsQueue : IDisposable
        {
        /// <summary>
        /// Records whether OnIdleEvent is subscribed to Application.Idle. This keeps repeated
        /// attach calls from subscribing twice and lets detach calls that have nothing to undo do
        /// nothing.
        /// </summary>
        private bool fAttached = false;
        private bool fPaused = false;

        public event OnPostedEventHandler OnPostedEvent;

        public delegate void OnPostedEventHandler(object sender, QueuedIdleEventArgs e);

        /// <summary>
        /// Holds exactly what Post received until the queue is drained.
        /// </summary>
        protected class QueuedItem
            {
            public string      EventType;
            public object      Sender;
            public EventArgs   OriginEventArgs;
            public object      Data;
            }

        /// <summary>
        /// Queue&lt;T&gt; has no locking of its own, so posting and draining belong on the thread
        /// that raises Application.Idle.
        /// </summary>
        protected readonly System.Collections.Generic.Queue<QueuedItem> fQueue = new System.Collections.Generic.Queue<QueuedItem>();

        public IdleEventsQueue()
            {
            }

        /// <summary>
        /// Application.Idle is a static event and keeps a reference to its handler. Unsubscribing
        /// here lets a disposed queue stop draining and become unreachable.
        /// </summary>
        protected virtual void Dispose(bool aDisposing)
            {
            if (aDisposing && fAttached)
                {
                fAttached = false;
                System.Windows.Forms.Application.Idle -= OnIdleEvent;
                }
            }

        public void Dispose()
            {
            Dispose(true);
            System.GC.SuppressFinalize(this);
            }

        /// <summary>
        /// Draining happens only between this call and DetachFromSystemEvents or Dispose. Items
        /// posted while detached wait in the queue.
        /// </summary>
        public void AttachToSystemEvents()
            {
            if (!fAttached)
                {
                fAttached = true;
                System.Windows.Forms.Application.Idle += OnIdleEvent;
                }
            }
        public void DetachFromSystemEvents()
            {
            if (fAttached)
                {
                fAttached = false;
                System.Windows.Forms.Application.Idle -= OnIdleEvent;
                }
            }

        void OnIdleEvent(object aSender, EventArgs aArgs)
            {
            if (fAttached && !fPaused)
                {
                ProcessQueue();
                }
            }

        /// <summary>
        /// Count is rechecked on every pass, so items that handlers post during the drain are
        /// processed in the same call. With no subscriber, items are still dequeued and are lost.
        /// </summary>
        public void ProcessQueue()
            {
            while (fQueue.Count > 0)
                {
                var item = fQueue.Dequeue();
                if (OnPostedEvent != null)
                    {
                    //Making new instance of EventArgs for each operation
                    QueuedIdleEventArgs Args = new QueuedIdleEventArgs();
                    Args.EventType       = item.EventType;
                    Args.OriginEventArgs = item.OriginEventArgs;
                    Args.Data            = item.Data;
                    OnPostedEvent(item.Sender, Args);
                    }
                }
            }

        /// <summary>
        /// This only enqueues. No handler runs until ProcessQueue is called, either directly or
        /// from an idle raise.
        /// </summary>
        public void Post(string aEventType, object aSender, object aData = null, EventArgs aOriginEventArgs = null)
            {
            var item = new QueuedItem();
            item.EventType       = aEventType;
            item.Sender          = aSender;
            item.OriginEventArgs = aOriginEventArgs;
            item.Data            = aData;
            fQueue.Enqueue(item);
            }
        }

    /// <summary>
    /// The sender is not stored here; it is passed as the sender argument of OnPostedEvent.
    /// </summary>
    public class QueuedIdleEventArgs : EventArgs
        {
        public string      EventType;
        public EventArgs   OriginEventArgs;
        public object      Data;
        }
    }
