/*
 * Per-call update routines for entities. Each takes the entity pointer in A0, works on an emulated
 * register context (CpuContext) and PSMemory, and saves and restores its callee-saved registers
 * and RA in a stack frame. Three of them run a step machine keyed on the halfword at +44, calling
 * BO2_InitializeEntity with a table pointer on step 0. Several end by passing the entity in A0 to
 * one fixed routine through Dispatcher.Call. Two methods reach a second structure through the word
 * at +124: a partner entity in func_801B503C, and a linked chain of records in func_801B52FC that
 * its later steps keep animating.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo2
    {
        /// <summary>
        /// Either initialises the entity and copies a pose from the memory just below it, or hands
        /// it to the fixed routine when that memory no longer holds 0x1B at offset -150.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_EntityWerewolfAttackHitbox(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory) m;
            // S0 and RA are spilled before any call so that the nested calls can clobber them;
            // they must be reloaded at the end, in the reverse order, before SP is restored.
            c.SP -= 0x18u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20u, c.RA);
            c.V0 = a.ReadU16(c.S0 + 44u);
            // A zero step at +44 means first use: initialise from the table at the base constant
            // plus 1388, then clear the halfword at +86.
            if (c.V0 == 0)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1388u; // addiu       $a0, $a0, ...
                c.RA = 2149273484u;
                BO2_InitializeEntity(c, m);
                a.WriteU16(c.S0 + 86u, (ushort) 0u);
            }
            // Negative offsets read fields of memory directly before this entity, so the code
            // assumes that memory is laid out as the same structure.
            c.V1 = a.ReadU16(c.S0 - 150u);
            c.V0 = 0x1Bu;
            if (c.V1 != c.V0)
            {
                c.A0 = c.S0;
                c.RA = 2149273512u;
                // On a mismatch, nothing is copied this call.
                Dispatcher.Call(c, m, 2149231240u);
            }
            else
            {
                // The halfword at -168 goes to +20, and the two words at -188 and -184 (eight
                // bytes) go to +0 and +4.
                c.A0 = a.ReadU16(c.S0 - 168u);
                c.A1 = (uint) (short) a.ReadU16(c.S0 - 102u);
                c.V0 = a.ReadU32(c.S0 - 188u);
                c.V1 = a.ReadU32(c.S0 - 184u);
                a.WriteU16(c.S0 + 20u, (ushort) c.A0);
                a.WriteU32(c.S0, c.V0);
                a.WriteU32(c.S0 + 4u, c.V1);
                // The signed halfword from -102 indexes a byte table at base+6792; that byte,
                // times 4, selects a 4-byte record at base+6716, so index byte 3 reads the record
                // at base+6728.
                c.At = 2149056512u;
                c.At = c.At + c.A1;
                c.V0 = a.ReadU8(c.At + 6792u);
                c.V1 = 2149056512u;
                c.V1 = c.V1 + 6716u; // addiu       $v1, $v1, ...
                c.V0 = c.V0 << 2;
                c.V1 = c.V0 + c.V1;
                c.V0 = a.ReadU8(c.V1);
                c.V1 = c.V1 + 1u;
                // The shift left by 24 and arithmetic shift right by 24 sign-extend the byte, so
                // 0xF0 is stored as -16 (0xFFF0) at +16; the next byte gets the same treatment for
                // +18.
                c.V0 = c.V0 << 24;
                c.V0 = (uint) ((int) c.V0 >> 24);
                a.WriteU16(c.S0 + 16u, (ushort) c.V0);
                c.V0 = a.ReadU8(c.V1);
                c.V1 = c.V1 + 1u;
                c.V0 = c.V0 << 24;
                c.V0 = (uint) ((int) c.V0 >> 24);
                a.WriteU16(c.S0 + 18u, (ushort) c.V0);
                // The last two record bytes are copied unsigned into +70 and +71.
                c.V0 = a.ReadU8(c.V1);
                a.WriteU8(c.S0 + 70u, (byte) c.V0);
                c.V0 = a.ReadU8(c.V1 + 1u);
                a.WriteU8(c.S0 + 71u, (byte) c.V0);
            }
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    
    
        /// <summary>
        /// A three-step mover: step 0 sets a horizontal speed and possibly marks the partner entity
        /// at +124; step 1 falls, picks a value for +86 from the slope of its motion, and on
        /// contact near the partner reverses; step 2 only calls func_801AAE3C.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B503C(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory) m;
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20u, c.RA);
            c.V1 = a.ReadU16(c.S0 + 44u);
            c.V0 = 1u;
            // Step 1 jumps straight to L0, step 0 falls into the setup block, step 2 goes to L1,
            // and any other value returns.
            if (c.V1 == c.V0)
            {
                c.V0 = (uint) ((int) c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint) ((int) c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 != 0)
                    {
                        goto L2;
                    }
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 != c.V0)
                    {
                        goto L2;
                    }
                    goto L1;
                }
                // Setup: initialise from base+1400 and set +86 to 0x39.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1400u; // addiu       $a0, $a0, ...
                c.RA = 2149273752u;
                BO2_InitializeEntity(c, m);
                c.V1 = a.ReadU16(c.S0 + 20u);
                c.V0 = 0x39u;
                a.WriteU16(c.S0 + 86u, (ushort) c.V0);
                // The word at +8 becomes 0xFFFB8000 when +20 is zero and 0x48000 otherwise, which
                // are the same magnitude with opposite signs.
                if (c.V1 == 0)
                {
                    c.V0 = 0xFFFB0000u;
                }
                else
                {
                    c.V0 = 0xFFFB0000u;
                    c.V0 = 0x40000u;
                }
                c.V0 = c.V0 | 0x8000u;
                a.WriteU32(c.S0 + 8u, c.V0);
                // The partner's word at +8 is negated when this entity's +20 is nonzero, so its
                // sign is compared in this entity's direction.
                c.A0 = a.ReadU32(c.S0 + 124u);
                c.V0 = a.ReadU16(c.S0 + 20u);
                a.WriteU32(c.S0 + 12u, 0u);
                c.V1 = a.ReadU32(c.A0 + 8u);
                if (c.V0 != 0)
                {
                    c.V1 = 0u - c.V1;
                }
                // The flag bytes at +143 are set (this entity to 0, partner to 1) when that
                // adjusted value is positive or when bit 0x100 of the partner's +52 is set;
                // otherwise both writes are skipped.
                if ((int) c.V1 > 0)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    c.V0 = a.ReadU32(c.A0 + 52u);
                    c.V0 = c.V0 & 0x100u;
                    if (c.V0 == 0)
                    {
                        c.V0 = 1u;
                        goto L0;
                    }
                    c.V0 = 1u;
                }
                a.WriteU8(c.S0 + 143u, (byte) 0u);
                a.WriteU8(c.A0 + 143u, (byte) c.V0);
            }
            // L0 runs for step 0 and step 1: after func_801AAE3C, +12 is lowered by 5120 each
            // call.
            L0:;
            c.RA = 2149273856u;
            func_801AAE3C(c, m);
            c.V0 = a.ReadU32(c.S0 + 12u);
            c.A1 = a.ReadU32(c.S0 + 8u);
            c.V0 = c.V0 - 5120u;
            // ratan2 receives the negated new +12 in A0 and the absolute +8 in A1.
            c.A0 = 0u - c.V0;
            if ((int) c.A1 < 0)
            {
                c.A1 = 0u - c.A1;
            }
            a.WriteU32(c.S0 + 12u, c.V0);
            c.RA = 2149273892u;
            SoTN_main.ratan2(c, m);
            // The result is sign-extended to 16 bits before the range checks.
            c.V0 = c.V0 << 16;
            c.V1 = (uint) ((int) c.V0 >> 16);
            // The checks cascade, so the highest threshold passed wins: at least 513 gives 0x3A,
            // 641 gives 0x3B, 769 gives 0x3C, 897 gives 0x3D; a result of 700 ends with 0x3B, and
            // below 513 leaves +86 as it was.
            c.V0 = (uint) ((int) c.V1 < 513 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = (uint) ((int) c.V1 < 641 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint) ((int) c.V1 < 641 ? 1 : 0);
                c.V0 = 0x3Au;
                a.WriteU16(c.S0 + 86u, (ushort) c.V0);
                c.V0 = (uint) ((int) c.V1 < 641 ? 1 : 0);
            }
            if (c.V0 != 0)
            {
                c.V0 = (uint) ((int) c.V1 < 769 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint) ((int) c.V1 < 769 ? 1 : 0);
                c.V0 = 0x3Bu;
                a.WriteU16(c.S0 + 86u, (ushort) c.V0);
                c.V0 = (uint) ((int) c.V1 < 769 ? 1 : 0);
            }
            if (c.V0 != 0)
            {
                c.V0 = (uint) ((int) c.V1 < 897 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint) ((int) c.V1 < 897 ? 1 : 0);
                c.V0 = 0x3Cu;
                a.WriteU16(c.S0 + 86u, (ushort) c.V0);
                c.V0 = (uint) ((int) c.V1 < 897 ? 1 : 0);
            }
            if (c.V0 != 0)
            {
                c.V0 = 0x3Du;
            }
            else
            {
                c.V0 = 0x3Du;
                a.WriteU16(c.S0 + 86u, (ushort) c.V0);
            }
            // With a zero flag at +143 the call ends here; otherwise the sound with id 1600 plays
            // on every such call.
            c.V0 = a.ReadU8(c.S0 + 143u);
            if (c.V0 == 0)
            {
                goto L2;
            }
            c.A0 = 1600u;
            c.RA = 2149274000u;
            BO2_PlaySfxPositional(c, m);
            // The signed halfwords at +2 of this entity and its partner are compared; a distance
            // of 16 or more ends the call.
            c.A0 = a.ReadU32(c.S0 + 124u);
            c.V1 = (uint) (short) a.ReadU16(c.S0 + 2u);
            c.V0 = (uint) (short) a.ReadU16(c.A0 + 2u);
            c.V1 = c.V1 - c.V0;
            if ((int) c.V1 >= 0)
            {
                c.V0 = c.V1;
            }
            else
            {
                c.V0 = c.V1;
                c.V0 = 0u - c.V0;
            }
            c.V0 = (uint) ((int) c.V0 < 16 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = 1u;
                goto L2;
            }
            // Within range: the partner's +143 is set to 1, +12 is reset to 0x20000, +86 returns
            // to 0x39, bit 0 of +20 is flipped, and +8 is negated and doubled, so 0x48000 becomes
            // -0x90000; the step then advances from 1 to 2.
            c.V0 = 1u;
            a.WriteU8(c.A0 + 143u, (byte) c.V0);
            c.A0 = a.ReadU16(c.S0 + 44u);
            c.V0 = 0x20000u;
            a.WriteU32(c.S0 + 12u, c.V0);
            c.V0 = 0x39u;
            a.WriteU16(c.S0 + 86u, (ushort) c.V0);
            c.V0 = a.ReadU16(c.S0 + 20u);
            c.V1 = a.ReadU32(c.S0 + 8u);
            c.A0 = c.A0 + 1u;
            c.V0 = c.V0 ^ 1u;
            c.V1 = 0u - c.V1;
            c.V1 = c.V1 << 1;
            a.WriteU16(c.S0 + 20u, (ushort) c.V0);
            a.WriteU32(c.S0 + 8u, c.V1);
            a.WriteU16(c.S0 + 44u, (ushort) c.A0);
            goto L2;
            // L1 is reached only from step 2.
            L1:;
            c.RA = 2149274116u;
            func_801AAE3C(c, m);
            L2:;
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    
    
        /// <summary>
        /// Initialises once, then each call refreshes +86 from +48 and counts the byte at +108 down
        /// by 8, handing the entity to the fixed routine when it reaches zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B5218(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory) m;
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20u, c.RA);
            // Step 0 sets the bytes at +24 and +25 to 0x30 and 0x0C, +108 to 0x60, clears +60, and
            // ORs 0x202000 into the word at +52.
            c.V0 = a.ReadU16(c.S0 + 44u);
            if (c.V0 == 0)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1376u; // addiu       $a0, $a0, ...
                c.RA = 2149274184u;
                BO2_InitializeEntity(c, m);
                c.A1 = 0x200000u;
                c.V1 = 2149056512u;
                c.V1 = a.ReadU16(c.V1 + 1382u);
                c.A0 = a.ReadU16(c.S0 + 48u);
                c.V0 = 0x30u;
                a.WriteU8(c.S0 + 24u, (byte) c.V0);
                c.V0 = 0xCu;
                a.WriteU8(c.S0 + 25u, (byte) c.V0);
                c.V0 = 0x60u;
                a.WriteU8(c.S0 + 108u, (byte) c.V0);
                c.V0 = a.ReadU32(c.S0 + 52u);
                c.A1 = c.A1 | 0x2000u;
                a.WriteU16(c.S0 + 60u, (ushort) 0u);
                // +22 is the halfword at base+1382 minus 0x7FF7, truncated to 16 bits.
                c.V1 = c.V1 - 0x7FF7u;
                c.V0 = c.V0 | c.A1;
                a.WriteU16(c.S0 + 22u, (ushort) c.V1);
                a.WriteU16(c.S0 + 86u, (ushort) c.A0);
                a.WriteU32(c.S0 + 52u, c.V0);
            }
            // The counter at +128 grows by one each call; after the shift the value is zero only
            // when it wraps from 0xFFFF, and only then is +86 cleared instead of copied from +48.
            c.V0 = a.ReadU16(c.S0 + 128u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 128u, (ushort) c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 == 0)
            {
                a.WriteU16(c.S0 + 86u, (ushort) 0u);
            }
            else
            {
                c.V0 = a.ReadU16(c.S0 + 48u);
                a.WriteU16(c.S0 + 86u, (ushort) c.V0);
            }
            // Adding 0xF8 to a byte subtracts 8 mod 256, so starting from 0x60 (96) the byte
            // reaches zero on the twelfth call, counting the first call.
            c.V0 = a.ReadU8(c.S0 + 108u);
            c.V0 = c.V0 + 0xF8u;
            a.WriteU8(c.S0 + 108u, (byte) c.V0);
            c.V0 = a.ReadU8(c.S0 + 108u);
            if (c.V0 == 0)
            {
                c.A0 = c.S0;
                c.RA = 2149274344u;
                Dispatcher.Call(c, m, 2149231240u);
            }
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    
    
        /// <summary>
        /// Builds and animates the chain of 52-byte records whose head is stored at +124: step 0
        /// allocates and fills the chain and may spawn two copies, step 1 grows it, step 2 shrinks
        /// it back, and step 3 hands the entity to the fixed routine; every path except a failed
        /// allocation finishes at L4, which updates +70, +71, +18 and two colour-like byte pairs
        /// from the chain's head.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B52FC(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory) m;
            // Six callee-saved registers and RA are spilled into a 48-byte frame and reloaded at
            // L6.
            c.SP = c.SP - 48u;
            a.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 40u, c.RA);
            a.WriteU32(c.SP + 36u, c.S5);
            a.WriteU32(c.SP + 32u, c.S4);
            a.WriteU32(c.SP + 28u, c.S3);
            a.WriteU32(c.SP + 20u, c.S1);
            a.WriteU32(c.SP + 16u, c.S0);
            c.V1 = a.ReadU16(c.S2 + 44u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint) ((int) c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint) ((int) c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 != 0)
                    {
                        goto L4;
                    }
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3u;
                        goto L1;
                    }
                    c.V0 = 3u;
                    if (c.V1 != c.V0)
                    {
                        goto L4;
                    }
                    goto L3;
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1412u; // addiu       $a0, $a0, ...
                c.RA = 2149274484u;
                BO2_InitializeEntity(c, m);
                // The routine whose address is read from a global word is called with A0=4 and
                // A1=3; its result is treated as a signed 16-bit index.
                c.A0 = 4u;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 0x3848u);
                c.A1 = 3u;
                c.RA = 2149274508u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint) ((int) c.V0 >> 16);
                c.V0 = 0xFFFFFFFFu;
                // An index of -1 hands the entity to the fixed routine and returns at once,
                // skipping L4.
                if (c.A0 != c.V0)
                {
                    c.V0 = c.A0 << 1;
                }
                else
                {
                    c.V0 = c.A0 << 1;
                    c.A0 = c.S2;
                    c.RA = 2149274536u;
                    Dispatcher.Call(c, m, 2149231240u);
                    goto L6;
                }
                // The index is scaled by 52 through shifts and adds (2a+a, times 4, plus a, times
                // 4), so index 2 gives the base plus 104.
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u; // lui         $v1, (0x80080000 >> 16)
                c.V1 = c.V1 + 0x6FECu;
                c.A3 = c.V0 + c.V1;
                // The index is kept at +100, the record pointer at +124, and bit 0x800000 is set
                // in +52.
                c.V0 = a.ReadU32(c.S2 + 52u);
                c.V1 = 0x800000u;
                a.WriteU32(c.S2 + 100u, c.A0);
                a.WriteU32(c.S2 + 124u, c.A3);
                c.V0 = c.V0 | c.V1;
                if (c.A3 == 0)
                {
                    a.WriteU32(c.S2 + 52u, c.V0);
                }
                else
                {
                    a.WriteU32(c.S2 + 52u, c.V0);
                    c.T0 = 0x16u;
                    c.A2 = 0x211u;
                    c.A1 = 0x80u;
                    c.A0 = 0xA0u;
                    // The word at offset 0 of each record links to the next; the loop stops on a
                    // zero link and polls interrupts on each record.
                    do
                    {
                        Interrupts.Poll(c, m);
                        a.WriteU16(c.A3 + 26u, (ushort) c.T0);
                        a.WriteU16(c.A3 + 14u, (ushort) c.A2);
                        a.WriteU8(c.A3 + 36u, (byte) c.A1);
                        a.WriteU8(c.A3 + 12u, (byte) c.A1);
                        a.WriteU8(c.A3 + 48u, (byte) c.A0);
                        a.WriteU8(c.A3 + 24u, (byte) c.A0);
                        a.WriteU8(c.A3 + 25u, (byte) 0);
                        a.WriteU8(c.A3 + 13u, (byte) 0);
                        a.WriteU8(c.A3 + 49u, (byte) 0);
                        a.WriteU8(c.A3 + 37u, (byte) 0);
                        // The halfwords at +8/+32 and +20/+44 are set around the entity's +2:
                        // ±0x18 (48 wide) when +48 is zero, ±0xC (24 wide) otherwise.
                        c.V0 = a.ReadU16(c.S2 + 48u);
                        if (c.V0 == 0)
                        {
                            c.V0 = a.ReadU16(c.S2 + 2u);
                            c.V0 = c.V0 - 0x18u;
                            a.WriteU16(c.A3 + 32u, (ushort) c.V0);
                            a.WriteU16(c.A3 + 8u, (ushort) c.V0);
                            c.V0 = a.ReadU16(c.S2 + 2u);
                            c.V0 = c.V0 + 0x18u;
                        }
                        else
                        {
                            c.V0 = a.ReadU16(c.S2 + 2u);
                            c.V0 = c.V0 - 0xCu;
                            a.WriteU16(c.A3 + 32u, (ushort) c.V0);
                            a.WriteU16(c.A3 + 8u, (ushort) c.V0);
                            c.V0 = a.ReadU16(c.S2 + 2u);
                            c.V0 = c.V0 + 0xCu;
                        }
                        a.WriteU16(c.A3 + 44u, (ushort) c.V0);
                        a.WriteU16(c.A3 + 20u, (ushort) c.V0);
                        // All four halfwords at +10, +22, +34 and +46 start at the entity's +6, so
                        // the later steps measure movement against +34.
                        c.V0 = a.ReadU16(c.S2 + 6u);
                        a.WriteU16(c.A3 + 46u, (ushort) c.V0);
                        a.WriteU16(c.A3 + 34u, (ushort) c.V0);
                        a.WriteU16(c.A3 + 22u, (ushort) c.V0);
                        a.WriteU16(c.A3 + 10u, (ushort) c.V0);
                        c.V1 = a.ReadU16(c.S2 + 36u);
                        c.V0 = 0x2u;
                        a.WriteU16(c.A3 + 50u, (ushort) c.V0);
                        a.WriteU16(c.A3 + 38u, (ushort) c.V1);
                        c.A3 = a.ReadU32(c.A3);
                    } while (c.A3 != 0);
                }
                // Only an entity with +48 zero spawns copies.
                c.V0 = a.ReadU16(c.S2 + 48u);
                if (c.V0 != 0)
                {
                    goto L0;
                }
                // S1 runs -1, 1, 3 and S3 runs -36, 36, so exactly two allocations are tried, each
                // offset 36 to one side of +2.
                c.S1 = 0xFFFFFFFFu;
                c.S4 = 2148007936u; // lui         $s4, (0x80080000 >> 16)
                c.S4 = c.S4 - 0x56A8u;
                c.S5 = 1u;
                c.S3 = 0xFFFFFFDCu;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S4;
                    c.A1 = c.S4 + 0x1780u;
                    c.RA = 2149274848u;
                    // A zero result means no slot was free; that copy is skipped but the count
                    // still advances.
                    BO2_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0)
                    {
                        c.S1 = c.S1 + 2u;
                    }
                    else
                    {
                        c.S1 = c.S1 + 2u;
                        c.A0 = 0x1Fu;
                        c.A1 = c.S2;
                        c.A2 = c.S0;
                        c.RA = 2149274876u;
                        // Each copy gets +48 set to 1, so it uses the narrower width and never
                        // spawns copies itself.
                        BO2_CreateEntityFromEntity(c, m);
                        c.V0 = a.ReadU16(c.S0 + 2u);
                        a.WriteU16(c.S0 + 48u, (ushort) c.S5);
                        c.V0 = c.V0 + c.S3;
                        a.WriteU16(c.S0 + 2u, (ushort) c.V0);
                    }
                    c.V0 = (uint) ((int) c.S1 < 2 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S3 = c.S3 + 72u;
                }
                c.S3 = c.S3 + 72u;
            }
            // S1 is the per-call rate: 4 when +48 is zero, 2 otherwise.
            c.V0 = a.ReadU16(c.S2 + 48u);
            L0:;
            c.A3 = a.ReadU32(c.S2 + 124u);
            if (c.V0 == 0)
            {
                c.S1 = 4u;
            }
            else
            {
                c.S1 = 4u;
                c.S1 = 2u;
            }
            // Step 1 raises the bytes at +37/+49 by S1 and lowers the halfwords at +10/+22 by
            // 2*S1; once +37 minus +13 reaches 0x40, the step advances, which takes 16 calls at
            // rate 4 and 32 at rate 2.
            c.A0 = c.S1 << 1;
            c.V1 = a.ReadU8(c.A3 + 49u);
            c.V0 = a.ReadU16(c.A3 + 22u);
            c.A1 = a.ReadU8(c.A3 + 13u);
            c.V1 = c.V1 + c.S1;
            a.WriteU8(c.A3 + 37u, (byte) c.V1);
            c.A2 = a.ReadU8(c.A3 + 37u);
            c.V0 = c.V0 - c.A0;
            a.WriteU16(c.A3 + 22u, (ushort) c.V0);
            a.WriteU16(c.A3 + 10u, (ushort) c.V0);
            c.V0 = c.A2 - c.A1;
            c.V0 = (uint) ((int) c.V0 < 0x40 ? 1 : 0);
            if (c.V0 != 0)
            {
                a.WriteU8(c.A3 + 49u, (byte) c.V1);
                goto L4;
            }
            a.WriteU8(c.A3 + 49u, (byte) c.V1);
            goto L2;
            // Step 2 moves +10/+22 back up by S1 and lowers +37/+49 by S1/2.
            L1:;
            c.V0 = a.ReadU16(c.S2 + 48u);
            c.A3 = a.ReadU32(c.S2 + 124u);
            if (c.V0 == 0)
            {
                c.S1 = 4u;
            }
            else
            {
                c.S1 = 4u;
                c.S1 = 2u;
            }
            // Adding the sign bit before the arithmetic shift makes the division by two round
            // toward zero.
            c.V0 = c.S1 >> 31;
            c.V0 = c.S1 + c.V0;
            c.V0 = (uint) ((int) c.V0 >> 1);
            c.A0 = a.ReadU16(c.A3 + 22u);
            c.V1 = a.ReadU8(c.A3 + 49u);
            c.A2 = (uint) (short) a.ReadU16(c.A3 + 34u);
            c.A0 = c.A0 + c.S1;
            a.WriteU16(c.A3 + 10u, (ushort) c.A0);
            c.A1 = (uint) (short) a.ReadU16(c.A3 + 10u);
            c.V1 = c.V1 - c.V0;
            a.WriteU16(c.A3 + 22u, (ushort) c.A0);
            a.WriteU8(c.A3 + 49u, (byte) c.V1);
            // The step advances once +10 is no longer below +34; after a 128-unit drop at rate 4
            // that takes 32 calls, bringing +49 from 64 back to 0.
            c.V0 = c.A2 - c.A1;
            if ((int) c.V0 > 0)
            {
                a.WriteU8(c.A3 + 37u, (byte) c.V1);
                goto L4;
            }
            else
            {
                a.WriteU8(c.A3 + 37u, (byte) c.V1);
            }
            // L2 advances the step at +44 by one.
            L2:;
            c.V0 = a.ReadU16(c.S2 + 44u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S2 + 44u, (ushort) c.V0);
            goto L4;
            // L3 (step 3) hands the entity to the fixed routine but still runs L4.
            L3:;
            c.A0 = c.S2;
            c.RA = 2149275096u;
            Dispatcher.Call(c, m, 2149231240u);
            // L4: +70 is (|+8 - +20| - 8) / 2 from the head record, so a width of 48 gives 20 and
            // a width of 24 gives 8.
            L4:;
            c.A3 = a.ReadU32(c.S2 + 124u);
            c.V0 = (uint) (short) a.ReadU16(c.A3 + 8u);
            c.V1 = (uint) (short) a.ReadU16(c.A3 + 20u);
            c.A0 = 0x66660000u;
            c.V0 = c.V0 - c.V1;
            if ((int) c.V0 < 0)
            {
                c.V0 = 0u - c.V0;
            }
            c.V0 = c.V0 - 8u;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint) ((int) c.V0 >> 1);
            a.WriteU8(c.S2 + 70u, (byte) c.V0);
            c.V0 = (uint) (short) a.ReadU16(c.A3 + 10u);
            c.V1 = (uint) (short) a.ReadU16(c.A3 + 34u);
            c.A0 = c.A0 | 0x6667u;
            c.V0 = c.V0 - c.V1;
            if ((int) c.V0 < 0)
            {
                c.V0 = 0u - c.V0;
            }
            // The multiply by 0x66666667, taking HI shifted right by 2 and correcting with the
            // sign, divides 3*d by 10: with d=128, 384 gives 38.
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            long b = (long)(int)c.V1 * (long)(int)c.A0;
            c.LO = (uint)b;
            c.HI = (uint)(b >> 32);
            c.V1 = (uint) ((int) c.V1 >> 31);
            c.V0 = c.HI;
            c.V0 = (uint) ((int) c.V0 >> 2);
            c.V0 = c.V0 - c.V1;
            a.WriteU8(c.S2 + 71u, (byte) c.V0);
            // +18 becomes 14 minus +71, so 38 gives -24.
            c.V0 = a.ReadU8(c.S2 + 71u);
            c.V1 = 2147745792u;
            c.V1 = a.ReadU32(c.V1 - 0x3668u);
            c.V0 = 0u - c.V0;
            c.V0 = c.V0 + 0xEu;
            // Bit 0 of a global word selects which byte pair gets 0x80 and which gets 0xA0: when
            // it is set, +12/+36 get 0x80 and +24/+48 get 0xA0, and when it is clear the values
            // are swapped.
            c.V1 = c.V1 & 1u;
            if (c.V1 == 0)
            {
                a.WriteU16(c.S2 + 18u, (ushort) c.V0);
            }
            else
            {
                a.WriteU16(c.S2 + 18u, (ushort) c.V0);
                c.V0 = 0x80u;
                a.WriteU8(c.A3 + 36u, (byte) c.V0);
                a.WriteU8(c.A3 + 12u, (byte) c.V0);
                c.V0 = 0xA0u;
                goto L5;
            }
            c.V0 = 0xA0u;
            a.WriteU8(c.A3 + 36u, (byte) c.V0);
            a.WriteU8(c.A3 + 12u, (byte) c.V0);
            c.V0 = 0x80u;
            L5:;
            a.WriteU8(c.A3 + 48u, (byte) c.V0);
            a.WriteU8(c.A3 + 24u, (byte) c.V0);
            // L6 is also the exit for the failed allocation in step 0.
            L6:;
            c.RA = a.ReadU32(c.SP + 40u);
            c.S5 = a.ReadU32(c.SP + 36u);
            c.S4 = a.ReadU32(c.SP + 32u);
            c.S3 = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 48u;
        }
    }
}
