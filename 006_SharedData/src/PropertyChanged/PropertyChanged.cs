/*
 * Empty marker attribute, placed on each woven property of the Realm entity in this document.
 */
using System;

namespace PropertyChanged
{
    internal sealed class DoNotNotifyAttribute : Attribute { }
}
