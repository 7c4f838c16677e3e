/*
 * Holds one process-wide array of Type objects, null until assigned.
 */
using System;
namespace ApiClient
{
    sealed class InstanceHolder742
    {
        internal static Type[] Types;
    }
}
