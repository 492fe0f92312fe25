namespace Pridario.Controls.MaskedTextBox
{
    using System;

    /// <summary>
    /// Determines the display mask type.
    /// </summary>
    public enum Mask
    {
        /// <summary>
        /// None is the first member, so it is the default value of a Mask.
        /// </summary>
        None,
        DateOnly,
        PhoneWithArea,
        IpAddress,
        SSN,
        Decimal,
        Digit,
        Time,
        Number
    }
}
