/*
 * Declares the enums that parameterise code-analysis attributes: assertion outcomes, collection
 * access kinds and implicit-use kinds and targets. The flag enums combine bit values, so, for
 * example, UpdatedContent is 2 | 4 = 6 and also contains ModifyExistingContent.
 */
using System;

namespace DrasaVex.Updater.Annotations
{
    /// <summary>
    /// Each member names the value a marked parameter must have for an assertion to hold.
    /// </summary>
    public enum AssertionConditionType
    {
        /// <summary>
        /// Indicates that marked parameter should be evaluated to true
        /// </summary>
        IS_TRUE = 0,
        /// <summary>
        /// Indicates that marked parameter should be evaluated to false
        /// </summary>
        IS_FALSE = 1,
        /// <summary>
        /// Indicates that marked parameter should be evaluated to null value
        /// </summary>
        IS_NULL = 2,
        /// <summary>
        /// Indicates that marked parameter should be evaluated to not null value
        /// </summary>
        IS_NOT_NULL = 3,
    }

    /// <summary>
    /// Specifies how collections are accessed by a method.
    /// </summary>
    [Flags]
    public enum CollectionAccessType
    {
        /// <summary>
        /// Method does not use shared mutable state of the collections
        /// </summary>
        None = 0,
        /// <summary>
        /// Method only reads the state of the collection without mutating it
        /// </summary>
        Read = 1,
        /// <summary>
        /// Method mutates the content of the collection without changing the collection instance itself
        /// </summary>
        ModifyExistingContent = 2,
        /// <summary>
        /// Method changes the collection instance itself by writing to the state of the collection
        /// 
        /// <remarks>rsdn: Обычно под этим подразумевается пополнение.</remarks>
        /// </summary>
        UpdatedContent = ModifyExistingContent | 4,
    }

    /// <summary>
    /// These are bit flags, so kinds can be combined with OR.
    /// </summary>
    [Flags]
    public enum ImplicitUseKindFlags
    {
        /// <summary>
        /// Combines Access, Assign and InstantiatedWithFixedConstructorSignature: 1 | 2 | 4 = 7. It
        /// is declared first but refers to members defined below it.
        /// </summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
        /// <summary>Only entity marked with attribute considered used</summary>
        Access = 1,
        /// <summary>Indicates implicit assignment to a member</summary>
        Assign = 2,
        /// <summary>Indicates implicit instantiation of a type with fixed constructor signature. That means any unused constructor parameters won't be reported as such.</summary>
        InstantiatedWithFixedConstructorSignature = 4,
        /// <summary>Indicates implicit instantiation of a type</summary>
        InstantiatedNoFixedConstructorSignature = 8,
    }

    /// <summary>
    /// Specify what is considered used implicitly
    /// </summary>
    [Flags]
    public enum ImplicitUseTargetFlags
    {
        /// <summary>
        /// Equals Itself, which is 1. WithMembers is 1 | 2 = 3.
        /// </summary>
        Default = Itself,
        /// <summary>
        /// Only the marked entity itself counts as used, not its members.
        /// </summary>
        Itself = 1,
        /// <summary>Members of entity marked with attribute are considered used</summary>
        Members = 2,
        /// <summary> Entity marked with attribute and all its members considered used </summary>
        WithMembers = Itself | Members
    }
}
