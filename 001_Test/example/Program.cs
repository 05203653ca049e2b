/*
 * Prints each non-public instance field of a new TestClass with its value, then calls its
 * non-public Add and Join with no arguments and prints what they return.
 */
using System;
using System.Reflection;
using Test;

namespace Example
{
    /// <summary>Creates a TestClass and reaches its private fields and methods through reflection.</summary>
    class Program
    {
        static void Main()
        {
            TestClass t = new TestClass();
            Type type = typeof(TestClass);
            // Both flags are needed; with either alone, these lookups match none of the private
            // members.
            BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            foreach (FieldInfo f in type.GetFields(flags))
                Console.WriteLine(f.Name + " = " + f.GetValue(t));
            Console.WriteLine("Add() = " + type.GetMethod("Add", flags).Invoke(t, null));
            Console.WriteLine("Join() = " + type.GetMethod("Join", flags).Invoke(t, null));
        }
    }
}
