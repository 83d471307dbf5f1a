/*
 * Four entity update routines, each taking the entity's address in A0 and branching on the 16-bit
 * step at its offset 44. In each one, step 0 first calls RBO6_InitializeEntity on a fixed address.
 * They share globals at base 2149056512. Three of them copy the 16-bit value at base + 1796 into
 * offset 22 and, when the word at base + 1768 is nonzero, zero offsets 86 and 60. In func_8019FCB4
 * that same word instead ORs 8 into each linked record. Several routines copy the 16-bit values at
 * 2147942400 + 28314 and + 28318 into offsets 2 and 6. Each routine builds its own stack frame in
 * the CpuContext registers, saves the registers it changes and restores them before returning.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static Recompiled.SoTN_rbo6;
using static Recompiled.SoTN_main;

namespace Recompiled
{
    public static partial class SoTN_rbo6
    {
        /// <summary>
        /// Steps 0 and 1 both end with 17 in offset 86. Step 0 first calls RBO6_InitializeEntity
        /// with A0 = base + 1344 and reaches WriteFlags by falling through, so it writes 17 twice.
        /// Any other step only refreshes offset 22 before the reset check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019FA78(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // The 16-bit global at base + 1796 is read before the frame is set up and is stored
            // into offset 22 on every path.
            c.V0 = 2149056512u;
            c.V0 = mem.ReadU16(c.V0 + 1796u);
            // A 24-byte frame holds S0 at +16 and RA at +20. S0 keeps the entity address across
            // the init call, and RA is reloaded before every call, so both must be saved here and
            // restored at the end.
            c.SP = (uint)(c.SP - 24);
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20u, c.RA);
            c.V1 = mem.ReadU16(c.S0 + 44u);
            if (c.V1 == 0u)
            {
                mem.WriteU16(c.S0 + 22u, (ushort)(c.V0));
            }
            else
            {
                mem.WriteU16(c.S0 + 22u, (ushort)(c.V0));
                c.V0 = 1u;
                // Step 1 skips initialization and only writes 17 to offset 86; any other nonzero
                // step skips that write too.
                if (c.V1 == c.V0) {
                    c.V0 = 17u;
                    goto WriteFlags;
                }
                c.V0 = 17u;
                goto CheckReset;
            }
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 1344u);
            c.RA = 2149186244u;
            RBO6_InitializeEntity(c, m);
            c.V0 = 17u;
            mem.WriteU16(c.S0 + 86u, (ushort)(c.V0));
            c.V0 = 17u;
            // Reached by fall-through from step 0 and by the goto from step 1, so V0 is 17 on both
            // paths.
            WriteFlags:
            mem.WriteU16(c.S0 + 86u, (ushort)(c.V0));
            CheckReset:
            c.V0 = 2149056512u;
            // When the word at base + 1768 is nonzero, offsets 86 and 60 are zeroed after the step
            // handling, overriding any 17 written above.
            c.V0 = mem.ReadU32(c.V0 + 1768u);
            if (c.V0 != 0u) {
                mem.WriteU16(c.S0 + 86u, (ushort)(0));
                mem.WriteU16(c.S0 + 60u, (ushort)(0));
            }
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = (uint)(c.SP + 24);
        }

        /// <summary>
        /// Step 0 initializes from base + 1344 and falls into Animate, and step 1 jumps straight to
        /// Animate. Other steps only refresh offset 22 and run the reset check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019FB04(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 2149056512u;
            c.V0 = mem.ReadU16(c.V0 + 1796u);
            c.SP = (uint)(c.SP - 24);
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20u, c.RA);
            c.V1 = mem.ReadU16(c.S0 + 44u);
            if (c.V1 == 0u)
            {
                mem.WriteU16(c.S0 + 22u, (ushort)(c.V0));
            }
            else
            {
                mem.WriteU16(c.S0 + 22u, (ushort)(c.V0));
                c.V0 = 1u;
                if (c.V1 != c.V0)
                {
                    goto CheckReset;
                }
                goto Animate;
            }
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 1344u);
            c.RA = 2149186384u;
            RBO6_InitializeEntity(c, m);
            Animate:
            c.V0 = mem.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A0 = mem.ReadU32(c.At + 2036u);
            c.A1 = c.S0;
            c.RA = 2149186416u;
            RBO6_AnimateEntity(c, m);
            // Only the animating path copies the two globals at 2147942400 + 28314 and + 28318
            // into offsets 2 and 6.
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16(c.V0 + 28314u);
            mem.WriteU16(c.S0 + 2u, (ushort)(c.V0));
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16(c.V0 + 28318u);
            mem.WriteU16(c.S0 + 6u, (ushort)(c.V0));
            CheckReset:
            c.V0 = 2149056512u;
            c.V0 = mem.ReadU32(c.V0 + 1768u);
            if (c.V0 != 0u) {
                mem.WriteU16(c.S0 + 86u, (ushort)(0));
                mem.WriteU16(c.S0 + 60u, (ushort)(0));
            }
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = (uint)(c.SP + 24);
        }

        /// <summary>
        /// Copies the two globals into offsets 2 and 6 on every call. When bit 0 of the word at
        /// base + 1764 is set and the step is not 16, it calls a fixed-address routine with A0 = 16
        /// and reads the step again. Step 0 initializes from base + 1344 and then animates, while
        /// step 1 only animates, both with A0 = base + 1960. Step 16 writes 27 to offset 86, and
        /// other steps do neither.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019FBC0(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16(c.V0 + 28314u);
            c.V1 = 2149056512u;
            c.V1 = mem.ReadU16(c.V1 + 1796u);
            c.SP = (uint)(c.SP - 24);
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20u, c.RA);
            mem.WriteU16(c.S0 + 2u, (ushort)(c.V0));
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU16(c.A0 + 28318u);
            c.V0 = 2149056512u;
            c.V0 = mem.ReadU32(c.V0 + 1764u);
            mem.WriteU16(c.S0 + 22u, (ushort)(c.V1));
            // Only bit 0 of the word at base + 1764 is tested; when it is clear the fixed-address
            // call is skipped entirely.
            c.V0 = (uint)(c.V0 & 1u);
            if (c.V0 == 0u)
            {
                mem.WriteU16(c.S0 + 6u, (ushort)(c.A0));
            }
            else
            {
                mem.WriteU16(c.S0 + 6u, (ushort)(c.A0));
                c.V1 = mem.ReadU16(c.S0 + 44u);
                c.V0 = 16u;
                // With the step already 16, the call is skipped and V1 still holds 16, so
                // CheckStep uses it without another read.
                if (c.V1 == c.V0) {
                    c.V0 = 1u;
                    goto CheckStep;
                }
                c.V0 = 1u;
                c.A0 = 16u;
                c.RA = 2149186588u;
                // The step is read again after this call so that CheckStep sees any value the
                // callee stored at offset 44. If it is now 16, the path ends by writing 27 to
                // offset 86.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149225748u);
            }
            c.V1 = mem.ReadU16(c.S0 + 44u);
            c.V0 = 1u;
            CheckStep:
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                // Offset 44 is read as unsigned 16 bits, so a step below 2 that is not 1 falls to
                // initialization. Steps of 2 and above only check for 16.
                if (c.V0 != 0u) {
                    if (c.V1 != 0u) {
                        goto CheckReset;
                    }
                }
                else
                {
                    c.V0 = 16u;
                    if (c.V1 == c.V0) {
                        c.V0 = 27u;
                        goto WriteFlags;
                    }
                    c.V0 = 27u;
                    goto CheckReset;
                }
                c.A0 = 2149056512u;
                c.A0 = (uint)(c.A0 + 1344u);
                c.RA = 2149186664u;
                RBO6_InitializeEntity(c, m);
            }
            // Here the animation argument is the fixed address base + 1960, where func_8019FB04
            // looks one up in a table.
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 1960u);
            c.A1 = c.S0;
            c.RA = 2149186680u;
            RBO6_AnimateEntity(c, m);
            goto CheckReset;
            WriteFlags:
            mem.WriteU16(c.S0 + 86u, (ushort)(c.V0));
            CheckReset:
            c.V0 = 2149056512u;
            c.V0 = mem.ReadU32(c.V0 + 1768u);
            if (c.V0 != 0u) {
                mem.WriteU16(c.S0 + 86u, (ushort)(0));
                mem.WriteU16(c.S0 + 60u, (ushort)(0));
            }
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = (uint)(c.SP + 24);
        }

        /// <summary>
        /// Step 0 initializes from base + 1272 and gets a 16-bit index from the function whose
        /// address is stored at 2147745792 - 14408, called with A0 = A1 = 4. If that index is -1 it
        /// destroys the entity. Otherwise it ties the entity to record index * 52 of an array at
        /// 2148007936 + 28652, primes the linked records and goes on into the layout. Step 1 runs
        /// only the layout, and any other step skips to the final walk and the FntPrint call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019FCB4(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // A 48-byte frame saves S0 to S6 and RA. S4 holds the entity and S0 walks the records,
            // so both must survive the rsin and rcos calls.
            c.SP = (uint)(c.SP - 48);
            mem.WriteU32(c.SP + 32u, c.S4);
            c.S4 = c.A0;
            mem.WriteU32(c.SP + 44u, c.RA);
            mem.WriteU32(c.SP + 40u, c.S6);
            mem.WriteU32(c.SP + 36u, c.S5);
            mem.WriteU32(c.SP + 28u, c.S3);
            mem.WriteU32(c.SP + 24u, c.S2);
            mem.WriteU32(c.SP + 20u, c.S1);
            mem.WriteU32(c.SP + 16u, c.S0);
            c.V1 = mem.ReadU16(c.S4 + 44u);
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.S3 = 0u;
                    goto UpdateParts;
                }
                c.S3 = 0u;
                goto ApplyPalette;
            }
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 1272u);
            c.RA = 2149186828u;
            RBO6_InitializeEntity(c, m);
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 4u;
            c.RA = 2149186852u;
            // The callee address is read from memory, so the call goes through Dispatcher.Call
            // rather than a direct method.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // The result is sign-extended from 16 bits, so 65535 becomes -1 and equals
            // uint.MaxValue, which is the case that destroys the entity.
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 != c.V0) {
                c.V0 = c.A0 << 1;
            }
            else
            {
                c.V0 = c.A0 << 1;
                c.A0 = c.S4;
                c.RA = 2149186880u;
                // On that path the entity goes to DestroyEntity_rbo6 and the routine returns at
                // once, without touching any record.
                DestroyEntity_rbo6(c, m);
                goto Restore;
            }
            // Index times 52 is built by shifts and adds: 2a + a = 3a, times 4 = 12a, plus a =
            // 13a, times 4 = 52a. For example, index 2 lands 104 bytes past 2148007936 + 28652.
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.V0 = mem.ReadU32(c.S4 + 52u);
            c.V1 = 8388608u;
            // The index is kept at offset 100 and the record address at offset 124; every later
            // walk starts from offset 124.
            mem.WriteU32(c.S4 + 100u, c.A0);
            mem.WriteU32(c.S4 + 124u, c.S0);
            // 8388608 is ORed into the word at offset 52, keeping its other bits.
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0u)
            {
                mem.WriteU32(c.S4 + 52u, c.V0);
            }
            else
            {
                mem.WriteU32(c.S4 + 52u, c.V0);
                c.A2 = 20u;
                c.A1 = 513u;
                c.A0 = 65535u;
                c.V1 = 8u;
                // Each record's first word holds the next record's address, and the walk stops at
                // zero. Every record gets 20 at +26, 513 at +14, 8 at +50, and the entity's offset
                // 36 plus 65535 at +38, which is one less in 16 bits.
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    mem.WriteU16(c.S0 + 26u, (ushort)(c.A2));
                    mem.WriteU16(c.S0 + 14u, (ushort)(c.A1));
                    c.V0 = mem.ReadU16(c.S4 + 36u);
                    mem.WriteU16(c.S0 + 50u, (ushort)(c.V1));
                    c.V0 = c.V0 + c.A0;
                    mem.WriteU16(c.S0 + 38u, (ushort)(c.V0));
                    c.S0 = mem.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }
            c.S0 = mem.ReadU32(c.S4 + 124u);
            c.S3 = 0u;
            c.T0 = 193u;
            c.A3 = 255u;
            c.V1 = 1u;
            c.A2 = 71u;
            c.T1 = 65534u;
            c.A1 = 191u;
            c.A0 = 180u;
            // Two passes each fill a pair of consecutive records with byte pairs at +12/+13,
            // +24/+25, +36/+37 and +48/+49, four records in all. The first record of each pair
            // also gets +38 = offset 36 plus 65534, two less in 16 bits. The walk follows next
            // links twice per pass without checking them, so at least four records must be linked.
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                mem.WriteU8(c.S0 + 12u, (byte)(c.T0));
                mem.WriteU8(c.S0 + 24u, (byte)(c.A3));
                mem.WriteU8(c.S0 + 36u, (byte)(c.T0));
                mem.WriteU8(c.S0 + 48u, (byte)(c.A3));
                mem.WriteU8(c.S0 + 13u, (byte)(c.V1));
                mem.WriteU8(c.S0 + 25u, (byte)(c.V1));
                mem.WriteU8(c.S0 + 37u, (byte)(c.A2));
                mem.WriteU8(c.S0 + 49u, (byte)(c.A2));
                c.V0 = mem.ReadU16(c.S4 + 36u);
                c.S3 = c.S3 + 1u;
                c.V0 = c.V0 + c.T1;
                mem.WriteU16(c.S0 + 38u, (ushort)(c.V0));
                c.S0 = mem.ReadU32(c.S0);
                c.V0 = (uint)((int)c.S3 < 2 ? 1 : 0);
                mem.WriteU8(c.S0 + 12u, (byte)(c.V1));
                mem.WriteU8(c.S0 + 24u, (byte)(c.A1));
                mem.WriteU8(c.S0 + 36u, (byte)(c.V1));
                mem.WriteU8(c.S0 + 48u, (byte)(c.A1));
                mem.WriteU8(c.S0 + 13u, (byte)(c.V1));
                mem.WriteU8(c.S0 + 25u, (byte)(c.V1));
                mem.WriteU8(c.S0 + 37u, (byte)(c.A0));
                mem.WriteU8(c.S0 + 49u, (byte)(c.A0));
                c.S0 = mem.ReadU32(c.S0);
            } while (c.V0 != 0u);
            // S3 is cleared again because the layout loop below uses it both as its pass counter
            // and to choose the x direction.
            c.S3 = 0u;
            UpdateParts:
            c.V0 = mem.ReadU16(c.S4 + 130u);
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16(c.V1 + 28314u);
            c.V0 = c.V0 + 16u;
            c.A0 = c.V0 << 16;
            mem.WriteU16(c.S4 + 2u, (ushort)(c.V1));
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16(c.V1 + 28318u);
            c.A0 = (uint)((int)c.A0 >> 16);
            mem.WriteU16(c.S4 + 130u, (ushort)(c.V0));
            mem.WriteU16(c.S4 + 6u, (ushort)(c.V1));
            c.RA = 2149187188u;
            SoTN_main.rsin(c, m);
            // rsin's result times 128, shifted right 12, keeps one thirty-second of it; a result
            // of 4096 gives 128. That value is stored at offset 30 and, sign-extended in S6 and S5
            // >> 16, is the argument of every rcos and rsin below.
            c.V0 = c.V0 << 7;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.S5 = c.V0 << 16;
            c.S0 = mem.ReadU32(c.S4 + 124u);
            c.S6 = (uint)((int)c.S5 >> 16);
            mem.WriteU16(c.S4 + 30u, (ushort)(c.V0));
            // Passes S3 = 0 and S3 = 1 mirror each other in x. The base x is offset 2 minus 8 or
            // plus 8, and every term that pass 0 subtracts from x, pass 1 adds, and the reverse.
            // The y terms are the same in both passes.
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                if (c.S3 == 0u)
                {
                    c.V0 = mem.ReadU16(c.S4 + 2u);
                    c.S1 = c.V0 - 8u;
                }
                else
                {
                    c.V0 = mem.ReadU16(c.S4 + 2u);
                    c.S1 = c.V0 + 8u;
                }
                c.V0 = mem.ReadU16(c.S4 + 6u);
                mem.WriteU16(c.S0 + 20u, (ushort)(c.S1));
                mem.WriteU16(c.S0 + 44u, (ushort)(c.S1));
                // For example, with offsets 2 and 6 both 100, pass 0 puts x 92 at +20 and +44, y
                // 48 at +22, and 118 at +46.
                c.S2 = c.V0 - 52u;
                c.V0 = c.V0 + 18u;
                mem.WriteU16(c.S0 + 22u, (ushort)(c.S2));
                if (c.S3 != 0u)
                {
                    mem.WriteU16(c.S0 + 46u, (ushort)(c.V0));
                }
                else
                {
                    mem.WriteU16(c.S0 + 46u, (ushort)(c.V0));
                    c.A0 = (uint)((int)c.S5 >> 16);
                    c.RA = 2149187284u;
                    SoTN_main.rcos(c, m);
                    // The cosine is scaled by 62 through shifts: c * 32 - c = 31c, times 2, then
                    // shifted right 12, so a cosine of 4096 moves x by 62.
                    c.V1 = c.V0 << 5;
                    c.V1 = c.V1 - c.V0;
                    c.V1 = c.V1 << 1;
                    c.V1 = (uint)((int)c.V1 >> 12);
                    c.S1 = c.S1 - c.V1;
                    goto FirstXDone;
                }
                c.A0 = (uint)((int)c.S5 >> 16);
                c.RA = 2149187316u;
                SoTN_main.rcos(c, m);
                c.V1 = c.V0 << 5;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 1;
                c.V1 = (uint)((int)c.V1 >> 12);
                c.S1 = c.S1 + c.V1;
                FirstXDone:
                c.A0 = c.S6;
                c.RA = 2149187344u;
                SoTN_main.rsin(c, m);
                c.V1 = c.V0 << 5;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 1;
                c.V1 = (uint)((int)c.V1 >> 12);
                c.S2 = c.S2 + c.V1;
                mem.WriteU16(c.S0 + 8u, (ushort)(c.S1));
                if (c.S3 != 0u)
                {
                    mem.WriteU16(c.S0 + 10u, (ushort)(c.S2));
                }
                else
                {
                    mem.WriteU16(c.S0 + 10u, (ushort)(c.S2));
                    c.A0 = c.S6;
                    c.RA = 2149187384u;
                    SoTN_main.rsin(c, m);
                    // The factor here is 70: (8c + c) * 4 - c = 35c, times 2. These products set
                    // the end point at +32 for x and, from rcos, at +34 for y.
                    c.V1 = c.V0 << 3;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 - c.V0;
                    c.V1 = c.V1 << 1;
                    c.V1 = (uint)((int)c.V1 >> 12);
                    c.V1 = c.S1 + c.V1;
                    goto FirstEndXDone;
                }
                c.A0 = c.S6;
                c.RA = 2149187424u;
                SoTN_main.rsin(c, m);
                c.V1 = c.V0 << 3;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 1;
                c.V1 = (uint)((int)c.V1 >> 12);
                c.V1 = c.S1 - c.V1;
                FirstEndXDone:
                mem.WriteU16(c.S0 + 32u, (ushort)(c.V1));
                c.A0 = (uint)((int)c.S5 >> 16);
                c.RA = 2149187464u;
                SoTN_main.rcos(c, m);
                c.V1 = c.V0 << 3;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 1;
                c.V1 = (uint)((int)c.V1 >> 12);
                c.V1 = c.S2 + c.V1;
                // Each laid-out record gets 2 at +50, replacing the 8 written at step 0.
                c.V0 = 2u;
                mem.WriteU16(c.S0 + 34u, (ushort)(c.V1));
                mem.WriteU16(c.S0 + 50u, (ushort)(c.V0));
                c.S0 = mem.ReadU32(c.S0);
                if (c.S3 == 0u)
                {
                    // The second record of the pair starts 24 further along x, plus on pass 0 and
                    // minus on pass 1, with y reduced by 120 and +46 at that y plus 179.
                    c.S1 = c.S1 + 24u;
                }
                else
                {
                    c.S1 = c.S1 - 24u;
                }
                c.V0 = c.S2 - 120u;
                c.S2 = c.V0;
                c.V0 = c.V0 + 179u;
                mem.WriteU16(c.S0 + 20u, (ushort)(c.S1));
                mem.WriteU16(c.S0 + 22u, (ushort)(c.S2));
                mem.WriteU16(c.S0 + 44u, (ushort)(c.S1));
                if (c.S3 != 0u)
                {
                    mem.WriteU16(c.S0 + 46u, (ushort)(c.V0));
                }
                else
                {
                    mem.WriteU16(c.S0 + 46u, (ushort)(c.V0));
                    c.A0 = (uint)((int)c.S5 >> 16);
                    c.RA = 2149187568u;
                    SoTN_main.rcos(c, m);
                    // The factor here is 190: (2c + c) * 32 - c = 95c, times 2.
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 5;
                    c.V1 = c.V1 - c.V0;
                    c.V1 = c.V1 << 1;
                    c.V1 = (uint)((int)c.V1 >> 12);
                    c.S1 = c.S1 - c.V1;
                    goto SecondXDone;
                }
                c.A0 = (uint)((int)c.S5 >> 16);
                c.RA = 2149187608u;
                SoTN_main.rcos(c, m);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 5;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 1;
                c.V1 = (uint)((int)c.V1 >> 12);
                c.S1 = c.S1 + c.V1;
                SecondXDone:
                c.A0 = c.S6;
                c.RA = 2149187644u;
                SoTN_main.rsin(c, m);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 5;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 1;
                c.V1 = (uint)((int)c.V1 >> 12);
                c.S2 = c.S2 + c.V1;
                mem.WriteU16(c.S0 + 8u, (ushort)(c.S1));
                if (c.S3 != 0u)
                {
                    mem.WriteU16(c.S0 + 10u, (ushort)(c.S2));
                }
                else
                {
                    mem.WriteU16(c.S0 + 10u, (ushort)(c.S2));
                    c.A0 = c.S6;
                    c.RA = 2149187692u;
                    SoTN_main.rsin(c, m);
                    // The factor here is 179: 3c * 16 - 3c = 45c, times 4 = 180c, minus c.
                    c.A0 = c.V0 << 1;
                    c.A0 = c.A0 + c.V0;
                    c.V1 = c.A0 << 4;
                    c.V1 = c.V1 - c.A0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 - c.V0;
                    c.V1 = (uint)((int)c.V1 >> 12);
                    c.V1 = c.S1 + c.V1;
                    goto SecondEndXDone;
                }
                c.A0 = c.S6;
                c.RA = 2149187736u;
                SoTN_main.rsin(c, m);
                c.A0 = c.V0 << 1;
                c.A0 = c.A0 + c.V0;
                c.V1 = c.A0 << 4;
                c.V1 = c.V1 - c.A0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 - c.V0;
                c.V1 = (uint)((int)c.V1 >> 12);
                c.V1 = c.S1 - c.V1;
                SecondEndXDone:
                mem.WriteU16(c.S0 + 32u, (ushort)(c.V1));
                c.A0 = (uint)((int)c.S5 >> 16);
                c.RA = 2149187780u;
                SoTN_main.rcos(c, m);
                c.S3 = c.S3 + 1u;
                c.A0 = c.V0 << 1;
                c.A0 = c.A0 + c.V0;
                c.V1 = c.A0 << 4;
                c.V1 = c.V1 - c.A0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 - c.V0;
                c.V1 = (uint)((int)c.V1 >> 12);
                c.V1 = c.S2 + c.V1;
                c.V0 = 2u;
                mem.WriteU16(c.S0 + 50u, (ushort)(c.V0));
                // The counter is compared after its increment, so exactly two passes run.
                c.V0 = (uint)((int)c.S3 < 2 ? 1 : 0);
                mem.WriteU16(c.S0 + 34u, (ushort)(c.V1));
                c.S0 = mem.ReadU32(c.S0);
            } while (c.V0 != 0u);
            ApplyPalette:
            c.V0 = 2149056512u;
            // The address read as 16 bits elsewhere is read as a full word here. Its low 12 bits
            // are written to +14 of every record, except that 512 is replaced by 513.
            c.V0 = mem.ReadU32(c.V0 + 1796u);
            c.S0 = mem.ReadU32(c.S4 + 124u);
            c.V1 = c.V0 & 4095u;
            c.V0 = 512u;
            if (c.V1 == c.V0)
            {
                c.V1 = 513u;
            }
            if (c.S0 != 0u)
            {
                c.A0 = 2149056512u;
                // The word at base + 1768 is read once before the walk; when it is nonzero, each
                // record also has 8 ORed into +50.
                c.A0 = mem.ReadU32(c.A0 + 1768u);
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    if (c.A0 == 0u)
                    {
                        mem.WriteU16(c.S0 + 14u, (ushort)(c.V1));
                    }
                    else
                    {
                        mem.WriteU16(c.S0 + 14u, (ushort)(c.V1));
                        c.V0 = mem.ReadU16(c.S0 + 50u);
                        c.V0 = c.V0 | 8u;
                        mem.WriteU16(c.S0 + 50u, (ushort)(c.V0));
                    }
                    c.S0 = mem.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }
            // FntPrint receives the format address in A0 and the word at base + 1796 in A1, on
            // every path except the destroy case.
            c.A1 = 2149056512u;
            c.A1 = mem.ReadU32(c.A1 + 1796u);
            c.A0 = 2149187584u;
            c.A0 = c.A0 - 12732u;
            c.RA = 2149187960u;
            SoTN_main.FntPrint(c, m);
            // Restore is also the target of the destroy path, so the saved registers come back
            // however the routine ends.
            Restore:
            c.RA = mem.ReadU32(c.SP + 44u);
            c.S6 = mem.ReadU32(c.SP + 40u);
            c.S5 = mem.ReadU32(c.SP + 36u);
            c.S4 = mem.ReadU32(c.SP + 32u);
            c.S3 = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = (uint)(c.SP + 48);
        }
    }
}
