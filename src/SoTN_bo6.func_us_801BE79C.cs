/*
 * Updates one entity whose pointer arrives in A0 and draws it through a 52-byte record in a shared
 * table. It copies two 16-bit globals into the entity's +2 and +6 fields, subtracting 8 from the
 * second. Then it acts on the step counter at +44. Step 0 gets a slot index from a dispatched call
 * and fills that record, or destroys the entity when no slot is returned. Step 1 widens the
 * half-sizes, and any call that survives rebuilds the record's corners and fades its colour bytes.
 */
namespace Recompiled
{
    public static partial class SoTN_bo6
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801BE79C(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
c.V0 = 2147942400u;
 c.V0 = a.ReadU16(c.V0 + 25306u);
 // Opens a 24-byte frame that saves S0 and RA. S0 keeps the entity pointer across the dispatched
 // calls, and both registers are restored at L3.
 c.SP = c.SP - 24u;
 a.WriteU32(c.SP + 16u, c.S0);
 c.S0 = c.A0;
 a.WriteU32(c.SP + 20u, c.RA);
 a.WriteU16(c.S0 + 2u, (ushort)c.V0);
 c.V0 = 2147942400u;
 c.V0 = a.ReadU16(c.V0 + 25310u);
 c.V1 = a.ReadU16(c.S0 + 44u);
 c.V0 = c.V0 - 8u;
 // Step 0 sets up, step 1 grows, and any other step value only refreshes the record at L2. Both
 // branches store +6, so every path has it.
 if (c.V1 == 0u) {
a.WriteU16(c.S0 + 6u, (ushort)c.V0);
} 
else {
 a.WriteU16(c.S0 + 6u, (ushort)c.V0);
 c.V0 = 1u;
 if (c.V1 != c.V0) {
goto L2;
}
goto L0;
}
c.A0 = 4u;
 c.V0 = 2147745792u;
 c.V0 = a.ReadU32(c.V0 - 14408u);
 c.A1 = 1u;
c.RA = 0x801BE7FCu;
// Calls the function pointer loaded just above with A0=4 and A1=1, and its V0 result is taken as
// the slot index.
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
 // Sign-extends the low 16 bits, so a returned 0xFFFF becomes -1, the no-slot case that stores -1
 // at +100 and destroys the entity.
 c.V0 = c.V0 << 16;
 c.V0 = (uint)((int)c.V0 >> 16);
 c.V1 = uint.MaxValue;
 if (c.V0 == c.V1) {
a.WriteU32(c.S0 + 100u, c.V0);
goto L1;
}
 a.WriteU32(c.S0 + 100u, c.V0);
 c.V1 = a.ReadU32(c.S0 + 100u);
 c.V0 = 16u;
 a.WriteU16(c.S0 + 124u, (ushort)c.V0);
 c.V0 = 12u;
 a.WriteU16(c.S0 + 126u, (ushort)c.V0);
 // Computes index*52 with shifts and adds: 3v, then 12v, then 13v, then 52v. For example, index 3
 // lands 156 bytes past the table base.
 c.V0 = c.V1 << 1;
 c.V0 = c.V0 + c.V1;
 c.V0 = c.V0 << 2;
 c.V0 = c.V0 + c.V1;
 c.V0 = c.V0 << 2;
 c.V1 = 2148007936u;
 c.V1 = c.V1 + 28652u;
 c.A1 = c.V0 + c.V1;
 c.V0 = 64u;
 // Fills fixed bytes of the new record. The twelve bytes set to 128 are the colour bytes that L2
 // later fades.
 a.WriteU8(c.A1 + 36u, (byte)c.V0);
 a.WriteU8(c.A1 + 12u, (byte)c.V0);
 c.V0 = 192u;
 a.WriteU8(c.A1 + 25u, (byte)c.V0);
 a.WriteU8(c.A1 + 13u, (byte)c.V0);
 c.V0 = 127u;
 a.WriteU8(c.A1 + 48u, (byte)c.V0);
 a.WriteU8(c.A1 + 24u, (byte)c.V0);
 c.V0 = 255u;
 a.WriteU8(c.A1 + 49u, (byte)c.V0);
 a.WriteU8(c.A1 + 37u, (byte)c.V0);
 c.V0 = 128u;
 a.WriteU8(c.A1 + 42u, (byte)c.V0);
 a.WriteU8(c.A1 + 41u, (byte)c.V0);
 a.WriteU8(c.A1 + 40u, (byte)c.V0);
 a.WriteU8(c.A1 + 30u, (byte)c.V0);
 a.WriteU8(c.A1 + 29u, (byte)c.V0);
 a.WriteU8(c.A1 + 28u, (byte)c.V0);
 a.WriteU8(c.A1 + 18u, (byte)c.V0);
 a.WriteU8(c.A1 + 17u, (byte)c.V0);
 a.WriteU8(c.A1 + 16u, (byte)c.V0);
 a.WriteU8(c.A1 + 6u, (byte)c.V0);
 a.WriteU8(c.A1 + 5u, (byte)c.V0);
 a.WriteU8(c.A1 + 4u, (byte)c.V0);
 c.V0 = 26u;
 a.WriteU16(c.A1 + 26u, (ushort)c.V0);
 c.V0 = 352u;
 a.WriteU16(c.A1 + 14u, (ushort)c.V0);
 c.V0 = 2147942400u;
 c.V0 = a.ReadU16(c.V0 + 25340u);
 c.V1 = 53u;
 a.WriteU16(c.A1 + 50u, (ushort)c.V1);
 c.V0 = c.V0 + 8u;
 a.WriteU16(c.A1 + 38u, (ushort)c.V0);
 c.V0 = a.ReadU16(c.S0 + 44u);
 c.V1 = 411041792u;
 // Advances the step to 1, so the next call grows the sizes instead of setting up again.
 a.WriteU32(c.S0 + 52u, c.V1);
 c.V0 = c.V0 + 1u;
 a.WriteU16(c.S0 + 44u, (ushort)c.V0);
goto L2;
 L0: ;
 // The half-sizes start at 16 and 12, and each step-1 call adds 2 to both. So +124 runs from 18 to
 // 56 over 20 calls, and the call that reaches 58 destroys the entity.
 c.V0 = a.ReadU16(c.S0 + 124u);
 c.V0 = c.V0 + 2u;
 a.WriteU16(c.S0 + 124u, (ushort)c.V0);
 c.V0 = a.ReadU16(c.S0 + 126u);
 c.V1 = (uint)(short)a.ReadU16(c.S0 + 124u);
 c.V0 = c.V0 + 2u;
 c.V1 = (uint)((int)c.V1 < 57 ? 1 : 0);
 if (c.V1 != 0u) {
 a.WriteU16(c.S0 + 126u, (ushort)c.V0);
goto L2;
}
 a.WriteU16(c.S0 + 126u, (ushort)c.V0);
 L1: ;
 c.A0 = c.S0;
c.RA = 0x801BE918u;
DestroyEntity_bo6(c, m);
goto L3;
 L2: ;
 // Rebuilds the same record address and writes four corners around x=+2 and y=+6, using w=+124 and
 // h=+126: (x-w,y-h), (x+w,y-h), (x-w,y+h), (x+w,y+h). These 16-bit stores wrap.
 c.A1 = 2148007936u;
 c.A1 = c.A1 + 28652u;
 c.V1 = a.ReadU32(c.S0 + 100u);
 c.A0 = a.ReadU16(c.S0 + 124u);
 c.V0 = c.V1 << 1;
 c.V0 = c.V0 + c.V1;
 c.V0 = c.V0 << 2;
 c.V0 = c.V0 + c.V1;
 c.V0 = c.V0 << 2;
 c.V1 = a.ReadU16(c.S0 + 2u);
 c.A1 = c.V0 + c.A1;
 c.V1 = c.V1 - c.A0;
 a.WriteU16(c.A1 + 8u, (ushort)c.V1);
 c.V0 = a.ReadU16(c.S0 + 6u);
 c.V1 = a.ReadU16(c.S0 + 126u);
 c.V0 = c.V0 - c.V1;
 a.WriteU16(c.A1 + 10u, (ushort)c.V0);
 c.V0 = a.ReadU16(c.S0 + 2u);
 c.V1 = a.ReadU16(c.S0 + 124u);
 c.V0 = c.V0 + c.V1;
 a.WriteU16(c.A1 + 20u, (ushort)c.V0);
 c.V0 = a.ReadU16(c.S0 + 6u);
 c.V1 = a.ReadU16(c.S0 + 126u);
 c.V0 = c.V0 - c.V1;
 a.WriteU16(c.A1 + 22u, (ushort)c.V0);
 c.V0 = a.ReadU16(c.S0 + 2u);
 c.V1 = a.ReadU16(c.S0 + 124u);
 c.V0 = c.V0 - c.V1;
 a.WriteU16(c.A1 + 32u, (ushort)c.V0);
 c.V0 = a.ReadU16(c.S0 + 6u);
 c.V1 = a.ReadU16(c.S0 + 126u);
 c.V0 = c.V0 + c.V1;
 a.WriteU16(c.A1 + 34u, (ushort)c.V0);
 c.V0 = a.ReadU16(c.S0 + 2u);
 c.V1 = a.ReadU16(c.S0 + 124u);
 c.V0 = c.V0 + c.V1;
 a.WriteU16(c.A1 + 44u, (ushort)c.V0);
 c.V0 = a.ReadU16(c.S0 + 6u);
 c.A0 = a.ReadU16(c.S0 + 126u);
 c.V1 = a.ReadU8(c.A1 + 42u);
 c.V0 = c.V0 + c.A0;
 // Subtracts 12 only while the byte is at least 12, so 128 goes to 116, 104 and on down to 8, then
 // holds. Setup also reaches this, so the first frame already shows 116.
 c.V1 = (uint)(c.V1 < 12u ? 1 : 0);
 if (c.V1 != 0u) {
 a.WriteU16(c.A1 + 46u, (ushort)c.V0);
}
 else {
 a.WriteU16(c.A1 + 46u, (ushort)c.V0);
 c.V0 = a.ReadU8(c.A1 + 42u);
 c.V0 = c.V0 + 244u;
 a.WriteU8(c.A1 + 42u, (byte)c.V0);
}
 // Copies the faded value into all twelve colour bytes, so the four corners stay equal.
 c.V0 = a.ReadU8(c.A1 + 42u);
 a.WriteU8(c.A1 + 41u, (byte)c.V0);
 a.WriteU8(c.A1 + 40u, (byte)c.V0);
 a.WriteU8(c.A1 + 30u, (byte)c.V0);
 a.WriteU8(c.A1 + 29u, (byte)c.V0);
 a.WriteU8(c.A1 + 28u, (byte)c.V0);
 a.WriteU8(c.A1 + 18u, (byte)c.V0);
 a.WriteU8(c.A1 + 17u, (byte)c.V0);
 a.WriteU8(c.A1 + 16u, (byte)c.V0);
 a.WriteU8(c.A1 + 6u, (byte)c.V0);
 a.WriteU8(c.A1 + 5u, (byte)c.V0);
 a.WriteU8(c.A1 + 4u, (byte)c.V0);
 L3: ;
 c.RA = a.ReadU32(c.SP + 20u);
 c.S0 = a.ReadU32(c.SP + 16u);
 c.SP = c.SP + 24u;
}
    }
}
