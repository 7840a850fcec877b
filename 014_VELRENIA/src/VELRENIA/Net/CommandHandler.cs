using System;
using System.Collections.Generic;
using System.Reflection;
using VELRENIA.Net.Commands;
using System.Globalization;

namespace VELRENIA.Net
{
    /// <summary>
    /// Responsible for invoking a method based on a command and returning the resulting command.
    /// </summary>
    internal class CommandHandler
    {
        private MethodInfo _method;
        
        private object DeserializeParameter(Type parameterType, string value)
        {
            if (parameterType.IsGenericType)
            {
                Type arg0 = parameterType.GetGenericArguments()[0];
                object obj2;
                try
                {
                    obj2 = Convert.ChangeType(value, arg0, CultureInfo.InvariantCulture);
                }
                catch
                {
                    obj2 = null;
                }
                return obj2;
            }
            return Convert.ChangeType(value, parameterType, CultureInfo.InvariantCulture);
        }

        private string SerializeParameter(object value)
        {
            if (value == null)
            {
                return "";
            }
            return (string)Convert.ChangeType(value, typeof(string), CultureInfo.InvariantCulture);
        }

        private bool IsParameterTypeAllowed(Type parameterType)
        {
            if (typeof(IConvertible).IsAssignableFrom(parameterType))
            {
                return true;
            }
            else if ((parameterType.IsGenericType && parameterType.GetGenericTypeDefinition().Equals(typeof(Nullable<>))) &&
                      typeof(IConvertible).IsAssignableFrom(parameterType.GetGenericArguments()[0]))
            {
                return true;
            }
            return false;
        }

        internal CommandHandler(MethodInfo method)
        {
            ParameterInfo[] parameters = method.GetParameters();
            for (int i = 0; i < parameters.Length; i++)
            {
                if (!this.IsParameterTypeAllowed(parameters[i].ParameterType))
                {
                    if (i != (parameters.Length - 1) ||
                        !Attribute.IsDefined(parameters[i], typeof(ParamArrayAttribute)) ||
                        !parameters[i].ParameterType.IsArray ||
                        !this.IsParameterTypeAllowed(parameters[i].ParameterType.GetElementType()))
                    {
                        throw new ArgumentException("Cannot use method '" + method.Name + "' as CommandHandler because the parameter '" + parameters[i].Name + "' is not IConvertible or params IConvertible[]");
                    }
                }
            }

            if (!IsParameterTypeAllowed(method.ReturnType) && method.ReturnType != typeof(void))
            {
                if (!method.ReturnType.IsArray || !IsParameterTypeAllowed(method.ReturnType.GetElementType()))
                {
                    throw new ArgumentException("Cannot use method '" + method.Name + "' as CommandHandler because the return type is not IConvertible or IConvertible[]");
                }
            }

            _method = method;
        }

        internal CommandBuilder Invoke(object obj, CommandServer.CommandContext context)
        {
            ParameterInfo[] parameters = _method.GetParameters();
            object[] parameterValues = new object[parameters.Length];

            bool lastParameterIsParamsArray = parameters.Length == 0 ? false : Attribute.IsDefined(parameters[parameters.Length - 1], typeof(ParamArrayAttribute));
            int count;
            if (lastParameterIsParamsArray)
            {
                count = Math.Min(parameters.Length - 1, context.Request.Parameters.Length);
            }
            else
            {
                count = Math.Min(parameters.Length, context.Request.Parameters.Length);
            }

            List<string> remainingParameters = new List<string>(context.Request.Parameters);
            for (int i = 0; i < count; i++)
            {
                parameterValues[i] = DeserializeParameter(parameters[i].ParameterType, remainingParameters[0]);
                remainingParameters.RemoveAt(0);
            }

            if (lastParameterIsParamsArray)
            {
                Type paramsType = parameters[parameters.Length - 1].ParameterType.GetElementType();
                Array arr = Array.CreateInstance(paramsType, remainingParameters.Count);
                for (int i = 0; i < remainingParameters.Count; i++)
                {
                    arr.SetValue(DeserializeParameter(paramsType, remainingParameters[i]), i);
                }
                parameterValues[parameterValues.Length - 1] = arr;
            }

            try
            {
                object obj2 = _method.Invoke(obj, parameterValues);
                if (context.Response != null)
                {
                    return context.Response;
                }
                if (_method.ReturnType == typeof(void))
                {
                    return new CommandBuilder(context.Request.Operation, "Ok");
                }
                if (_method.ReturnType == typeof(bool))
                {
                    if ((bool)obj2)
                    {
                        return new CommandBuilder(context.Request.Operation, "Ok");
                    }
                    return new CommandBuilder(context.Request.Operation, "NOk");
                }
                if (_method.ReturnType.IsArray)
                {
                    Array arr = (Array)obj2;
                    string[] items = new string[arr.Length];
                    for (int i = 0; i < arr.Length; i++)
                    {
                        items[i] = this.SerializeParameter(arr.GetValue(i));
                    }

                    List<string> builder = new List<string>();
                    builder.Add("Ok");
                    builder.AddRange(items);

                    return new CommandBuilder(context.Request.Operation, builder.ToArray());
                }
                return new CommandBuilder(context.Request.Operation, "Ok", this.SerializeParameter(obj2));
            }
            catch (TargetInvocationException e)
            {
                return new CommandBuilder(context.Request.Operation, "NOk", e.InnerException.Message);
            }
            catch (Exception e)
            {
                return new CommandBuilder(context.Request.Operation, "NOk", e.Message);
            }
        }
    }
}
