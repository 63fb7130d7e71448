/*
 * Adds DataAnnotations attributes for string rules, conditional rules, nested objects, collection
 * items and collection size. ValidateObject and ValidateCollection call
 * Validator.TryValidateObject on the value or on each element, checking all properties. Both
 * return a CompositeValidationResult that joins the child messages into one text and keeps each
 * child result. ValidateIf builds another validation attribute at run time from a type and
 * constructor arguments, and applies it only when a sibling property equals a given value.
 * TranslateAble carries no logic of its own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using JSON.GTA.Utilities;

namespace JSON.GTA.Verification
{
    /// <summary>
    /// 字符串校验：长度范围与正则种类，规则与提示同 RegexHelper.Verify。
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class StringValidationAttribute : ValidationAttribute
    {
        /// <summary>
        /// regexKinds may be empty. All four settings are handed unchanged to Verify, which decides
        /// both the outcome and the message.
        /// </summary>
        public StringValidationAttribute(string displayName, int minLength, int maxLength, params RegexKinds[] regexKinds)
        {
            this.DisplayName = displayName;
            this.MinLength = minLength;
            this.MaxLength = maxLength;
            this.RegexKinds = regexKinds;
        }

        public string DisplayName { get; private set; }

        public int MinLength { get; private set; }

        public int MaxLength { get; private set; }

        public RegexKinds[] RegexKinds { get; private set; }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            string message;
            // A non-string value becomes null through the as cast, so Verify receives null instead
            // of a cast exception being thrown.
            if ((value as string).Verify(out message, DisplayName, MinLength, MaxLength, RegexKinds))
                return ValidationResult.Success;
            return new ValidationResult(message);
        }
    }

    /// <summary>
    /// 当对象的另一属性等于指定值时，才按给定的校验特性校验本属性。
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
    public class ValidateIfAttribute : ValidationAttribute
    {
        /// <summary>
        /// attributeArgs must match a constructor of validationAttributeType, otherwise Activator
        /// fails when validation runs.
        /// </summary>
        public ValidateIfAttribute(string dependentProperty, object targetValue, Type validationAttributeType, params object[] attributeArgs)
        {
            this.DependentProperty = dependentProperty;
            this.TargetValue = targetValue;
            this.ValidationAttributeType = validationAttributeType;
            this.AttributeArgs = attributeArgs;
        }

        public string DependentProperty { get; private set; }

        public object TargetValue { get; private set; }

        public Type ValidationAttributeType { get; private set; }

        public object[] AttributeArgs { get; private set; }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            var property = validationContext.ObjectType.GetProperty(DependentProperty);
            // A dependent property that cannot be found by name makes this rule pass, since there
            // is nothing to compare.
            if (property == null)
                return ValidationResult.Success;

            var dependentValue = property.GetValue(validationContext.ObjectInstance, null);
            // object.Equals compares boxed values by type and content. An enum TargetValue matches
            // a property of the same enum, but an int 1 does not equal a long 1.
            if (!object.Equals(dependentValue, TargetValue))
                return ValidationResult.Success;

            // A new instance is built on every validation. Only its pass or fail result is used;
            // the failure text comes from this attribute's own ErrorMessage through
            // FormatErrorMessage.
            var attribute = (ValidationAttribute)Activator.CreateInstance(ValidationAttributeType, AttributeArgs);
            if (attribute.IsValid(value))
                return ValidationResult.Success;
            return new ValidationResult(FormatErrorMessage(validationContext.DisplayName));
        }
    }

    /// <summary>
    /// 校验属性值（对象）自身的所有校验特性。
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class ValidateObjectAttribute : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // 空值由 Required 校验
            if (value == null)
                return ValidationResult.Success;

            var results = new List<ValidationResult>();
            // The last argument, true, makes every property validate, not only Required ones.
            // Child errors are collected in the list instead of being thrown.
            Validator.TryValidateObject(value, new ValidationContext(value, null, null), results, true);
            if (results.Count == 0)
                return ValidationResult.Success;

            // Messages are joined with newlines for display, while each child result is still
            // added for callers that need its member names.
            var result = new CompositeValidationResult(string.Join(Environment.NewLine, results.Select(r => r.ErrorMessage)));
            results.ForEach(result.AddResult);
            return result;
        }
    }

    /// <summary>
    /// 逐项校验集合中每个对象的校验特性。
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class ValidateCollectionAttribute : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // A null or non-enumerable value passes here. Checking the number of items is left to
            // CollectionCountRange.
            var collection = value as IEnumerable;
            if (collection == null)
                return ValidationResult.Success;

            var results = new List<ValidationResult>();
            foreach (var item in collection)
            {
                // Null elements are skipped rather than reported.
                if (item == null)
                    continue;
                // Results from all elements gather in one list, so a message does not say which
                // element failed.
                Validator.TryValidateObject(item, new ValidationContext(item, null, null), results, true);
            }
            if (results.Count == 0)
                return ValidationResult.Success;

            // Distinct drops repeated messages, such as the same field failing in several
            // elements, but every child result is still kept.
            var result = new CompositeValidationResult(string.Join(Environment.NewLine, results.Select(r => r.ErrorMessage).Distinct()));
            results.ForEach(result.AddResult);
            return result;
        }
    }

    /// <summary>
    /// 集合的元素个数必须在 [Minimum, Maximum] 内，空集合按 0 个计。
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class CollectionCountRangeAttribute : ValidationAttribute
    {
        public CollectionCountRangeAttribute(int minimum, int maximum)
        {
            this.Minimum = minimum;
            this.Maximum = maximum;
        }

        public int Minimum { get; private set; }

        public int Maximum { get; private set; }

        /// <summary>
        /// This overrides the value-only IsValid, so no validation context is involved.
        /// </summary>
        public override bool IsValid(object value)
        {
            int count = 0;
            var collection = value as IEnumerable;
            if (collection != null)
            {
                // Items are counted by enumeration, and null or non-enumerable values count as 0.
                // With Minimum 1 and Maximum 5, a null list fails and three items pass.
                foreach (var item in collection)
                    count++;
            }
            return count >= Minimum && count <= Maximum;
        }
    }

    /// <summary>
    /// 包含子结果的校验结果（对象、集合校验）
    /// </summary>
    public class CompositeValidationResult : ValidationResult
    {
        /// <summary>
        /// The list is filled only through AddResult, and Results exposes this same list.
        /// </summary>
        private readonly List<ValidationResult> _results = new List<ValidationResult>();

        public CompositeValidationResult(string errorMessage)
            : base(errorMessage)
        {
        }

        public IEnumerable<ValidationResult> Results
        {
            get { return _results; }
        }

        public void AddResult(ValidationResult validationResult)
        {
            _results.Add(validationResult);
        }
    }

    /// <summary>
    /// 标记可翻译的文本属性
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class TranslateAbleAttribute : Attribute
    {
    }
}
