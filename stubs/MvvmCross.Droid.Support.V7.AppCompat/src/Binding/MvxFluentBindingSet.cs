/*
 * Stand-in for MvvmCross' fluent binding sets: CreateBindingSet<TOwner, TSource>() on a view, then
 * Bind(target).For(t => t.Property).To(vm => vm.Path).OneWay() for each binding, and Apply() adds them to the
 * view's binding context.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using MvvmCross.Platforms.Android.Binding;

namespace MvvmCross.Binding.BindingContext
{
    public static class MvxBindingContextOwnerExtensions
    {
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> CreateBindingSet<TOwningTarget, TSource>(this TOwningTarget self)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            return new MvxFluentBindingDescriptionSet<TOwningTarget, TSource>(self);
        }
    }

    public class MvxFluentBindingDescriptionSet<TOwningTarget, TSource> where TOwningTarget : class, IMvxBindingContextOwner
    {
        private readonly TOwningTarget _owner;
        private readonly List<IMvxApplicable> _descriptions = new List<IMvxApplicable>();

        public MvxFluentBindingDescriptionSet(TOwningTarget owner)
        {
            _owner = owner;
        }

        public MvxFluentBindingDescription<TChildTarget, TSource> Bind<TChildTarget>(TChildTarget childTarget) where TChildTarget : class
        {
            var description = new MvxFluentBindingDescription<TChildTarget, TSource>(_owner, childTarget);
            _descriptions.Add(description);
            return description;
        }

        public void Apply()
        {
            foreach (var description in _descriptions)
            {
                description.Apply();
            }
        }
    }

    public interface IMvxApplicable
    {
        void Apply();
    }

    public class MvxFluentBindingDescription<TTarget, TSource> : IMvxApplicable where TTarget : class
    {
        private readonly IMvxBindingContextOwner _owner;
        private readonly TTarget _target;
        private readonly MvxBindingDescription _description = new MvxBindingDescription { SourcePath = "." };

        public MvxFluentBindingDescription(IMvxBindingContextOwner owner, TTarget target)
        {
            _owner = owner;
            _target = target;
        }

        public MvxFluentBindingDescription<TTarget, TSource> For(Expression<Func<TTarget, object>> targetPropertyPath)
        {
            _description.TargetName = MemberPath(targetPropertyPath.Body);
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> To(Expression<Func<TSource, object>> sourcePropertyPath)
        {
            _description.SourcePath = MemberPath(sourcePropertyPath.Body);
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> OneWay()
        {
            _description.Mode = MvxBindingMode.OneWay;
            return this;
        }

        public void Apply()
        {
            _owner.BindingContext.RegisterBinding(_target, new MvxFullBinding(_target, _description));
        }

        private static string MemberPath(Expression expression)
        {
            if (expression is UnaryExpression unary)
            {
                return MemberPath(unary.Operand);
            }
            if (expression is MemberExpression member)
            {
                string parent = member.Expression is MemberExpression ? MemberPath(member.Expression) + "." : string.Empty;
                return parent + member.Member.Name;
            }
            return ".";
        }
    }
}
