/*
 * Advances a per-update state machine for the object whose address arrives in A0 and stays in S3.
 * It copies eight bytes from a fixed address to the stack, calls a routine through a fixed table
 * slot, then picks a handler from a jump table indexed by the halfword at S3+44. Most handlers
 * branch again on the halfword at S3+46. Handlers drive BO0_AnimateEntity with per-step tables,
 * call func_801C0134 with small codes, count down S3+128 and set up 188-byte neighbouring slots.
 * Paths that do not leave through the dispatcher share a tail that writes S3+16, +18, +70 and +71,
 * then restores the saved registers.
 */
namespace Recompiled
{
    public static partial class SoTN_bo0
    {
        /// <summary>
        /// c carries the register file, with the object address in A0 on entry. m must be a
        /// PSMemory, because the method casts it straight away.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801AD338(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // The cast gives access to the unaligned-word helpers of PSMemory. Passing any other
            // IMemory implementation throws InvalidCastException here, before anything is written.
            var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // The 152-byte frame holds the saved RA and S0–S5 at SP+120..147 and an eight-byte
            // copy at SP+112..119. The closing restore adds the same 152 back.
            c.SP = c.SP - 152;
            mem.WriteU32((c.SP + 132), c.S3);
            // S3 keeps the object address for the whole method, which frees A0 for call arguments
            // from here on. Every S3-relative offset below refers to this object; negative or
            // large offsets reach memory before or after it.
            c.S3 = c.A0;
            mem.WriteU32((c.SP + 144), c.RA);
            mem.WriteU32((c.SP + 140), c.S5);
            mem.WriteU32((c.SP + 136), c.S4);
            mem.WriteU32((c.SP + 128), c.S2);
            mem.WriteU32((c.SP + 124), c.S1);
            mem.WriteU32((c.SP + 120), c.S0);
            // A1 ends up as the fixed base minus 27836. The same base appears with other negative
            // offsets for the three jump tables and for the FntPrint argument.
            c.A1 = 2149253120;
            c.A1 = c.A1 - 27836;
            // Each left/right pair assembles one 32-bit word from bytes that need not be four-byte
            // aligned. V0 gets the four bytes at A1, and V1 gets the four at A1+4.
            c.V0 = mem.ReadWordLeft(c.V0, (c.A1 + 3));
            c.V0 = mem.ReadWordRight(c.V0, c.A1);
            c.V1 = mem.ReadWordLeft(c.V1, (c.A1 + 7));
            c.V1 = mem.ReadWordRight(c.V1, c.A1 + 4);
            // The matching store pairs write those eight bytes to SP+112..119, with the same
            // freedom from alignment.
            mem.WriteWordLeft((c.SP + 115), c.V0);
            mem.WriteWordRight(c.SP + 112, c.V0);
            mem.WriteWordLeft((c.SP + 119), c.V1);
            mem.WriteWordRight(c.SP + 116, c.V1);
            // Calls whatever routine address is stored in the fixed table slot, with A0=1 and
            // A1=2. This happens on every update, before the step is inspected.
            c.A0 = 1;
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14300);
            c.A1 = 2;
            // RA is loaded with the address of the instruction after the call, as before each call
            // below. Callees that read or save RA therefore see a valid return point.
            c.RA = 2149241756;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // When bit 256 of the word at S3+52 is set and the step at S3+44 is below 14, the
            // halfword at S3+60 is cleared and func_801C0134 receives 14. Example: step 5 with the
            // bit set takes this branch; step 20, or a clear bit, skips it.
            c.V0 = mem.ReadU32((c.S3 + 52));
            c.V0 = c.V0 & 256;
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16((c.S3 + 44));
                c.V0 = c.V0 < 14 ? 1U : 0;
                if (c.V0 != 0)
                {
                    mem.WriteU16((c.S3 + 60), 0);
                    c.A0 = 14;
                    c.RA = 2149241808;
                    func_801C0134(c, m);
                }
            }
            // Steps 0..32 are looked up in a table of 33 words. A step of 33 or more skips every
            // handler and goes straight to the shared tail with A0=1; step 64, written near the
            // end, lands here.
            c.V1 = mem.ReadU16((c.S3 + 44));
            c.V0 = c.V1 < 33 ? 1U : 0;
            if (c.V0 == 0)
            {
                c.V0 = (uint)((int)c.V1 << 2);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 << 2);
                // Compute jump target for 'jr' based on register '$v0'
                c.At = 2149253120;
                // The table entry sits at the fixed base minus 27812 plus step×4; for step 3 that
                // is base minus 27800. The loaded word is then matched against the known label
                // addresses.
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At - 27812);
                switch (c.V0)
                {
                    case 2149241852: goto L_80186E7C;
                    case 2149241884: goto L_80186EAC;
                    case 2149242056: goto L_80186F64;
                    case 2149242272: goto L_8018703C;
                    case 2149242780: goto L_801871D8;
                    case 2149243236: goto L_8018734C;
                    case 2149243304: goto L_80187388;
                    case 2149243600: goto L_80187404;
                    case 2149243760: goto L_80187474;
                    case 2149244032: goto L_801875A8;
                    case 2149244376: goto L_80187A00;
                    case 2149244468: goto L_801ADE34;
                    case 2149244884: goto L_801ADFD4;
                    case 2149245756: goto L_801AE33C;
                    case 2149246176: goto L_80187B98;
                    case 2149246744: goto L_80188180;
                    case 2149246908: goto L_80188308;
                }
                // An entry that matches no label is handed to the dispatcher as a code address,
                // and the method returns immediately, skipping the shared tail.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
            // Initializes the object from the fixed table via BO0_InitializeEntity, then sets
            // S3+86 to 14 and clears S3+60. Because 14 is outside the 45..46 and 48..50 ranges the
            // tail tests, the tail uses its default values.
            L_80186E7C:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 1740;
                c.RA = 2149241868;
                BO0_InitializeEntity(c, m);
                c.V0 = 14;
                mem.WriteU16((c.S3 + 86), (ushort)c.V0);
                mem.WriteU16((c.S3 + 60), 0);
                goto L_80188308;
            // Calls a fixed routine and compares its signed result with 96. Only when the result
            // is below 96 and a global word equals 1 does it call the table routine (A0=1, A1=2),
            // call func_801C0134 with 2, and load the S3+128 timer with 192.
            L_80186EAC:
                c.RA = 2149241892;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149316596);
                c.V0 = (int)c.V0 < 96 ? 1U : 0;
                if (c.V0 == 0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    c.V1 = 2147942400;
                    c.V1 = mem.ReadU32(c.V1 + 12064);
                    if (c.V1 == c.V0)
                    {
                        c.A0 = 1;
                        c.V0 = 2147745792;
                        c.V0 = mem.ReadU32(c.V0 - 14272);
                        c.A1 = 2;
                        c.RA = 2149241948;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.A0 = 2;
                        c.RA = 2149241956;
                        func_801C0134(c, m);
                        c.V0 = 192;
                        mem.WriteU16((c.S3 + 128), (ushort)c.V0);
                    }
                }
                // Looks at bit 256 of the word 136 bytes before the object. A clear bit means
                // nothing more happens this update, and the tail runs with A0=1.
                c.V0 = mem.ReadU32((c.S3 - 136));
                c.V0 = c.V0 & 256;
                if (c.V0 == 0)
                {
                    c.V0 = 820;
                    goto L_80188308;
                }
                // With the bit set, zero and 820 are stored into two fixed globals and the routine
                // in the fixed slot is called with A0=820. The (1, 2) table call and
                // func_801C0134(13) follow, and S3+60 becomes 3 through the shared store at
                // L_80187050.
                c.V0 = 820;
                c.V1 = 2147745792;
                c.V1 = mem.ReadU32(c.V1 - 14372);
                c.At = 2148073472;
                mem.WriteU32(c.At + 31016, 0);
                c.At = 2148073472;
                mem.WriteU32(c.At + 30992, c.V0);
                c.A0 = 820;
                c.RA = 2149242016;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
                c.A0 = 1;
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14272);
                c.A1 = 2;
                c.RA = 2149242040;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.A0 = 13;
                c.RA = 2149242048;
                func_801C0134(c, m);
                c.V0 = 3;
                goto L_80187050;
            // Repeats the check on the word 136 bytes before the object. When bit 256 is set, it
            // runs the 820 sequence and func_801C0134(13) without the (1, 2) table call, and sets
            // S3+60 to 3.
            L_80186F64:
                c.V0 = mem.ReadU32((c.S3 - 136));
                c.V0 = c.V0 & 256;
                if (c.V0 == 0)
                {
                    c.V1 = 820;
                }
                else
                {
                    c.V1 = 820;
                    c.V0 = 2147745792;
                    c.V0 = mem.ReadU32(c.V0 - 14372);
                    c.At = 2148073472;
                    mem.WriteU32(c.At + 31016, 0);
                    c.At = 2148073472;
                    mem.WriteU32(c.At + 30992, c.V1);
                    c.A0 = 820;
                    c.RA = 2149242108;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.A0 = 13;
                    c.RA = 2149242116;
                    func_801C0134(c, m);
                    c.V0 = 3;
                    goto L_80187050;
                }
                // Sub-step 0 animates with the table at +3072 through L_80186FA4, sub-step 1 goes
                // to L_80186FCC, and any other sub-step goes to the tail.
                c.V1 = mem.ReadU16((c.S3 + 46));
                if (c.V1 == 0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    if (c.V1 == c.V0)
                    {
                        c.A0 = 1;
                        goto L_80186FCC;
                    }
                    c.A0 = 1;
                    goto L_80188318;
                }
                c.A0 = 2149056512;
                c.A0 = c.A0 + 3072;
            // Shared by several steps; A0 holds the animation table chosen by the caller. A
            // nonzero result from BO0_AnimateEntity goes to the tail; zero goes to L_801AE0B4,
            // which first calls a fixed routine with A0=1. Interrupts.Poll runs at this label,
            // which later code jumps back to, as at the loop heads below.
            L_80186FA4:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A1 = c.S3;
                c.RA = 2149242172;
                BO0_AnimateEntity(c, m);
                if (c.V0 != 0)
                {
                    c.A0 = 1;
                    goto L_80188318;
                }
                c.A0 = 1;
                goto L_801AE0B4;
            // Animates with the table at +3084. Only a zero result writes the 820 globals, calls
            // the table routine with 820, sets S3+60 to 3 and calls func_801C0134(3).
            L_80186FCC:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 3084;
                c.A1 = c.S3;
                c.RA = 2149242204;
                BO0_AnimateEntity(c, m);
                if (c.V0 != 0)
                {
                    c.A0 = 1;
                    goto L_80188318;
                }
                c.A0 = 1;
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                c.V1 = 820;
                c.At = 2148073472;
                mem.WriteU32(c.At + 31016, 0);
                c.At = 2148073472;
                mem.WriteU32(c.At + 30992, c.V1);
                c.A0 = 820;
                c.RA = 2149242248;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.A0 = 3;
                c.V0 = 3;
                mem.WriteU16((c.S3 + 60), (ushort)c.V0);
                c.RA = 2149242264;
                func_801C0134(c, m);
                c.A0 = 1;
                goto L_80188318;
            // Forms A1 as the halfword at S3+2 plus a first global halfword, used sign-extended
            // from 16 bits. A0 becomes a second global halfword minus S3+2. Both drive a chain of
            // range tests that pick one code for func_801C0134.
            L_8018703C:
                c.V0 = mem.ReadU16((c.S3 + 2));
                c.V1 = 2147942400;
                c.V1 = mem.ReadU16(c.V1 + 12430);
                c.A0 = 2147942400;
                c.A0 = mem.ReadU16(c.A0 + 13274);
                c.V1 = c.V0 + c.V1;
                c.A1 = c.V1;
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 16);
                // Low edge: a sum below 80 with A0's low 16 bits under 64 selects code 13.
                // Example: S3+2=30 and a first global of 20 give a sum of 50; a second global of
                // 60 gives A0=30, so code 13.
                c.V1 = (int)c.V1 < 80 ? 1U : 0;
                if (c.V1 == 0)
                {
                    c.A0 = c.A0 - c.V0;
                }
                else
                {
                    c.A0 = c.A0 - c.V0;
                    c.V0 = c.A0 & 65535;
                    c.V0 = c.V0 < 64 ? 1U : 0;
                    if (c.V0 != 0)
                    {
                        goto L_801870C8;
                    }
                }
                // High edge: a sum of 433 or more with A0's low 16 bits above 65471, that is A0
                // from −64 to −1 as a 16-bit value, also selects code 13.
                c.V0 = c.A1 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 433 ? 1U : 0;
                if (c.V0 != 0)
                {
                    c.V0 = c.A0 << 16;
                    goto L_801870E0;
                }
                c.V0 = c.A0 << 16;
                c.V1 = c.A0 & 65535;
                c.V0 = 65471;
                c.V0 = c.V0 < c.V1 ? 1U : 0;
                if (c.V0 == 0)
                {
                    c.V0 = c.A0 << 16;
                    goto L_801870E0;
                }
                c.V0 = c.A0 << 16;
            L_801870C8:
                c.A0 = 13;
                c.RA = 2149242384;
                func_801C0134(c, m);
                c.A0 = 1;
                goto L_80188318;
            // A0 is taken as a signed 16-bit value and its magnitude is compared with 36. Under
            // 36, the low bit of a fixed routine's result is stored into S3+20 and
            // func_801C0134(5) is called.
            L_801870E0:
                c.V0 = (uint)((int)c.V0 >> 16);
                if ((int)c.V0 < 0)
                {
                    c.V0 = 0 - c.V0;
                }
                c.V0 = (int)c.V0 < 36 ? 1U : 0;
                if (c.V0 == 0)
                {
                    c.V0 = c.A1 << 16;
                }
                else
                {
                    c.V0 = c.A1 << 16;
                    c.RA = 2149242428;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149316708);
                    c.V0 = c.V0 & 1;
                    mem.WriteU16((c.S3 + 20), (ushort)c.V0);
                    c.A0 = 5;
                    c.RA = 2149242444;
                    func_801C0134(c, m);
                    c.A0 = 1;
                    goto L_80188318;
                }
                // The same edge tests repeat with wider bounds. A sum below 128 with A0 under 112,
                // or a sum of 385 or more with A0 from −112 to −1, selects code 4.
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 128 ? 1U : 0;
                if (c.V0 == 0)
                {
                    c.V0 = c.A0 & 65535;
                }
                else
                {
                    c.V0 = c.A0 & 65535;
                    c.V0 = c.V0 < 112 ? 1U : 0;
                    if (c.V0 != 0)
                    {
                        goto L_801870F8;
                    }
                }
                c.V0 = c.A1 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 385 ? 1U : 0;
                if (c.V0 != 0)
                {
                    c.V0 = c.A0 << 16;
                    goto L_80187118;
                }
                c.V0 = c.A0 << 16;
                c.V1 = c.A0 & 65535;
                c.V0 = 65423;
                c.V0 = c.V0 < c.V1 ? 1U : 0;
                if (c.V0 == 0)
                {
                    c.V0 = c.A0 << 16;
                    goto L_80187118;
                }
                c.V0 = c.A0 << 16;
            L_801870F8:
                c.A0 = 4;
                c.RA = 2149242528;
                func_801C0134(c, m);
                c.A0 = 1;
                goto L_80188318;
            // For |A0| below 64, the low bit of the fixed routine goes into S3+20,
            // func_801C0134(6) runs and S3+46 becomes 1. For |A0| of 177 or more, the same happens
            // without touching S3+46.
            L_80187118:
                c.V0 = (uint)((int)c.V0 >> 16);
                if ((int)c.V0 >= 0)
                {
                    c.V1 = c.V0;
                }
                else
                {
                    c.V1 = c.V0;
                    c.V1 = 0 - c.V1;
                }
                c.V0 = (int)c.V1 < 64 ? 1U : 0;
                if (c.V0 == 0)
                {
                    c.V0 = (int)c.V1 < 177 ? 1U : 0;
                }
                else
                {
                    c.V0 = (int)c.V1 < 177 ? 1U : 0;
                    c.RA = 2149242572;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149316708);
                    c.A0 = 6;
                    c.V0 = c.V0 & 1;
                    mem.WriteU16((c.S3 + 20), (ushort)c.V0);
                    c.RA = 2149242588;
                    func_801C0134(c, m);
                    c.V0 = 1;
                    mem.WriteU16((c.S3 + 46), (ushort)c.V0);
                    goto L_80188308;
                }
                if (c.V0 == 0)
                {
                    c.RA = 2149242616;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149316708);
                    c.V0 = c.V0 & 1;
                    mem.WriteU16((c.S3 + 20), (ushort)c.V0);
                    c.A0 = 6;
                    c.RA = 2149242632;
                    func_801C0134(c, m);
                    c.A0 = 1;
                    goto L_80188318;
                }
                // Magnitudes from 64 to 176 reach here. After setting S3+20, the signed halfword
                // at S3+62 is compared with three quarters of a signed halfword 2004 bytes into a
                // structure whose address comes from a fixed table slot.
                c.RA = 2149242648;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149316708);
                c.V0 = c.V0 & 1;
                mem.WriteU16((c.S3 + 20), (ushort)c.V0);
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14328);
                c.V1 = (uint)(short)mem.ReadU16(c.V0 + 2004);
                // 3×x is formed as (x<<1)+x. Adding 3 before the arithmetic shift makes the
                // division by 4 round toward zero for negative values. Example: x=100 gives 75,
                // and x=−10 gives −30+3=−27, shifted to −7.
                c.V0 = (uint)((int)c.V1 << 1);
                c.V0 = c.V0 + c.V1;
                c.V1 = (uint)(short)mem.ReadU16((c.S3 + 62));
                if ((int)c.V0 < 0)
                {
                    c.V0 = c.V0 + 3;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                c.V0 = (int)c.V1 < (int)c.V0 ? 1U : 0;
                // When S3+62 is below that limit, bit 8 is set in the byte at S3+136. This moves
                // the following lookup into entries 8..15 of the byte table.
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU8((c.S3 + 136));
                    c.V0 = c.V0 | 8;
                    mem.WriteU8((c.S3 + 136), (byte)c.V0);
                }
                // The byte at S3+136 indexes a byte table at the fixed base plus 2988 to get the
                // code for func_801C0134. Afterwards it is advanced and masked with 7, which also
                // drops bit 8. Example: 2 with bit 8 set is 10, reading entry 10, then stored as
                // 11&7=3.
                c.V0 = mem.ReadU8((c.S3 + 136));
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.A0 = mem.ReadU8(c.At + 2988);
                c.RA = 2149242756;
                func_801C0134(c, m);
                c.V0 = mem.ReadU8((c.S3 + 136));
                c.V0 = c.V0 + 1;
                c.V0 = c.V0 & 7;
                mem.WriteU8((c.S3 + 136), (byte)c.V0);
                goto L_80188308;
            // Sub-step 0 goes to L_80187248, sub-step 1 falls out of this block into the countdown
            // after it, 2 goes to L_801872D4, 3 to L_801872F0, and others to the tail.
            L_801871D8:
                c.V1 = mem.ReadU16((c.S3 + 46));
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    c.V0 = (int)c.V1 < 2 ? 1U : 0;
                }
                else
                {
                    c.V0 = (int)c.V1 < 2 ? 1U : 0;
                    if (c.V0 != 0)
                    {
                        if (c.V1 == 0)
                        {
                            c.A0 = 1;
                            goto L_80187248;
                        }
                        c.A0 = 1;
                        goto L_80188318;
                    }
                    c.V0 = 2;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3;
                        goto L_801872D4;
                    }
                    c.V0 = 3;
                    if (c.V1 == c.V0)
                    {
                        c.A0 = 1;
                        goto L_801872F0;
                    }
                    c.A0 = 1;
                    goto L_80188318;
                // Animates with the table at +3268. On a zero result it calls a fixed routine with
                // A0=1, sets S3+28 to 256, sets bit 2 in the byte at S3+25, and passes 1753 to
                // func_801C55AC.
                L_80187248:
                    c.A0 = 2149056512;
                    c.A0 = c.A0 + 3268;
                    c.A1 = c.S3;
                    c.RA = 2149242864;
                    BO0_AnimateEntity(c, m);
                    if (c.V0 == 0)
                    {
                        c.A0 = 1;
                        c.RA = 2149242880;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149318996);
                        c.A0 = 1753;
                        c.V0 = mem.ReadU8((c.S3 + 25));
                        c.V1 = 256;
                        mem.WriteU16((c.S3 + 28), (ushort)c.V1);
                        c.V0 = c.V0 | 2;
                        mem.WriteU8((c.S3 + 25), (byte)c.V0);
                        c.RA = 2149242908;
                        func_801C55AC(c, m);
                    }
                    // Whatever the animation result, S3+60 is cleared once the halfword at S3+80
                    // reaches 2 or more.
                    c.V0 = mem.ReadU16((c.S3 + 80));
                    c.V0 = c.V0 < 2 ? 1U : 0;
                    if (c.V0 != 0)
                    {
                        c.A0 = 1;
                        goto L_80188318;
                    }
                    c.A0 = 1;
                    mem.WriteU16((c.S3 + 60), 0);
                    goto L_80188318;
                }
                // Sub-step 1 lowers S3+28 by 32 each update and tests only its low 16 bits. From
                // 256 it reaches 0 on the eighth update, which then clears S3+25 and S3+86 and
                // calls the fixed routine with A0=2.
                c.V0 = mem.ReadU16((c.S3 + 28));
                c.V0 = c.V0 - 32;
                mem.WriteU16((c.S3 + 28), (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0)
                {
                    c.A0 = 1;
                    goto L_80188318;
                }
                c.A0 = 1;
                c.A0 = 2;
                mem.WriteU8((c.S3 + 25), 0);
                mem.WriteU16((c.S3 + 86), 0);
                c.RA = 2149242980;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149318996);
                c.A0 = 1;
                goto L_80188318;
            // Sub-step 2 places S3+2 at the second global plus or minus a random 32..95, computed
            // as (Random_bo0 & 63) + 32. It adds when the sum with the first global is below 256.
            // Example: a second global of 100 and random bits of 10 give 142 on the adding side.
            L_801872D4:
                c.V0 = mem.ReadU16((c.S3 + 2));
                c.V1 = 2147942400;
                c.V1 = mem.ReadU16(c.V1 + 12430);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 256 ? 1U : 0;
                if (c.V0 != 0)
                {
                    c.RA = 2149243036;
                    Random_bo0(c, m);
                    c.V0 = c.V0 & 63;
                    c.V1 = 2147942400;
                    c.V1 = mem.ReadU16(c.V1 + 13274);
                    c.V0 = c.V0 + 32;
                    c.V1 = c.V1 + c.V0;
                }
                else
                {
                    c.RA = 2149243068;
                    Random_bo0(c, m);
                    c.V0 = c.V0 & 63;
                    c.V1 = 2147942400;
                    c.V1 = mem.ReadU16(c.V1 + 13274);
                    c.V0 = c.V0 + 32;
                    c.V1 = c.V1 - c.V0;
                }
                // The sum is recomputed and clamped: below 48 stores 48, and 465 or more stores
                // 208. Both tests compare the sum but write S3+2 directly.
                mem.WriteU16((c.S3 + 2), (ushort)c.V1);
                c.V0 = mem.ReadU16((c.S3 + 2));
                c.V1 = 2147942400;
                c.V1 = mem.ReadU16(c.V1 + 12430);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V1 < 48 ? 1U : 0;
                if (c.V0 == 0)
                {
                    c.V0 = 48;
                }
                else
                {
                    c.V0 = 48;
                    mem.WriteU16((c.S3 + 2), (ushort)c.V0);
                }
                c.V0 = (int)c.V1 < 465 ? 1U : 0;
                if (c.V0 != 0)
                {
                    c.V0 = 208;
                }
                else
                {
                    c.V0 = 208;
                    mem.WriteU16((c.S3 + 2), (ushort)c.V0);
                }
                // After the low bit of the fixed routine goes to S3+20, L_801877F0 calls the fixed
                // routine with A0=3 and the tail runs.
                c.RA = 2149243160;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149316708);
                c.V0 = c.V0 & 1;
                mem.WriteU16((c.S3 + 20), (ushort)c.V0);
                goto L_801877F0;
            // Sub-step 3 calls func_801C0134(3) when the animation with table +3280 returns zero.
            // It sets S3+60 to 3 once S3+80 is 5 or more.
            L_801872F0:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 3280;
                c.A1 = c.S3;
                c.RA = 2149243188;
                BO0_AnimateEntity(c, m);
                if (c.V0 == 0)
                {
                    c.A0 = 3;
                    c.RA = 2149243204;
                    func_801C0134(c, m);
                }
                c.V0 = mem.ReadU16((c.S3 + 80));
                c.V0 = c.V0 < 5 ? 1U : 0;
                if (c.V0 != 0)
                {
                    c.A0 = 1;
                    goto L_80188318;
                }
                c.A0 = 1;
                c.V0 = 3;
            // Shared store: V0 carries the value for S3+60, which is 3 on each path that reaches
            // it.
            L_80187050:
                mem.WriteU16((c.S3 + 60), (ushort)c.V0);
                goto L_80188308;
            // While the sub-step is 0, the word at S3+8 is set to −32768 (4294934528 as unsigned),
            // or to 32768 when S3+20 is nonzero, where the second write replaces the first. Then
            // BO0_UnkCollisionFunc2 runs with table +3020, and animation +3360 goes through
            // L_801877B0.
            L_8018734C:
                c.V0 = mem.ReadU16((c.S3 + 46));
                if (c.V0 != 0)
                {
                    c.V1 = 4294934528;
                }
                else
                {
                    c.V1 = 4294934528;
                    c.V0 = mem.ReadU16((c.S3 + 20));
                    if (c.V0 == 0)
                    {
                        mem.WriteU32((c.S3 + 8), c.V1);
                    }
                    else
                    {
                        mem.WriteU32((c.S3 + 8), c.V1);
                        mem.WriteU32((c.S3 + 8), 32768);
                    }
                }
                c.A0 = 2149056512;
                c.A0 = c.A0 + 3020;
                c.RA = 2149243288;
                BO0_UnkCollisionFunc2(c, m);
                c.A0 = 2149056512;
                c.A0 = c.A0 + 3360;
                goto L_801877B0;
            // Sub-step 0 goes to the spawn code below, sub-step 1 to L_801873C4, and others to the
            // tail. A nonzero halfword at S3+2106 skips spawning and calls func_801C0134(3).
            L_80187388:
                c.V1 = mem.ReadU16((c.S3 + 46));
                if (c.V1 == 0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    if (c.V1 == c.V0)
                    {
                        c.A0 = 1;
                        goto L_801873C4;
                    }
                    c.A0 = 1;
                    goto L_80188318;
                }
                c.V0 = mem.ReadU16((c.S3 + 2106));
                if (c.V0 != 0)
                {
                    c.S2 = c.S3 + 2068;
                    goto L_801877B8;
                }
                // Picks the first value for S5 from the first global H. S5 is 80 when H+32 is
                // below 80, else 32, and it is 272−H when H+32 is 273 or more. Example: H=10 gives
                // 42, so S5=80 and the three slots get 80, 160 and 240.
                c.S2 = c.S3 + 2068;
                c.A0 = 2147942400;
                c.A0 = mem.ReadU16(c.A0 + 12430);
                c.V0 = c.A0 + 32;
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V1 < 80 ? 1U : 0;
                if (c.V0 == 0)
                {
                    c.S5 = 32;
                }
                else
                {
                    c.S5 = 32;
                    c.S5 = 80;
                }
                c.V0 = (int)c.V1 < 273 ? 1U : 0;
                if (c.V0 != 0)
                {
                    c.S1 = c.S3 + 2116;
                }
                else
                {
                    c.S1 = c.S3 + 2116;
                    c.V0 = 272;
                    c.S5 = c.V0 - c.A0;
                }
                // S4 starts at a random 0..3 and cycles with &3, so the three slots get
                // consecutive values mod 4, for example 2, 3, 0.
                c.S0 = 0;
                c.RA = 2149243420;
                Random_bo0(c, m);
                c.S4 = c.V0 & 3;
            // Three passes fill the slots at S3+2068, +2256 and +2444; 2068 is 11×188. S1 runs 48
            // bytes past each slot, so S1−46, S1−42, S1 and S1+116 are slot offsets 2, 6, 48 and
            // 164. After the call with A0=49, each slot gets S5, S3's +6 plus 30, the S4 value,
            // and a back pointer to S3.
            L_80187414:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = 49;
                c.A1 = c.S2;
                c.RA = 2149243436;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149312340);
                c.V1 = c.S4 & 255;
                c.V0 = c.S4 + 1;
                c.S4 = c.V0 & 3;
                mem.WriteU16(c.S1 - 46, (ushort)c.S5);
                c.S5 = c.S5 + 80;
                c.S0 = c.S0 + 1;
                c.V0 = mem.ReadU16((c.S3 + 6));
                c.S2 = c.S2 + 188;
                mem.WriteU32((c.S1 + 116), c.S3);
                mem.WriteU16((c.S1), (ushort)c.V1);
                c.V0 = c.V0 + 30;
                mem.WriteU16(c.S1 - 42, (ushort)c.V0);
                c.V0 = (int)c.S0 < 3 ? 1U : 0;
                if (c.V0 == 0)
                {
                    goto L_80187728;
                }
                c.S1 = c.S1 + 188;
                goto L_80187414;
            // After the loop, the byte at S3+134 is cleared, the sub-step advances, and the table
            // routine is called with A0=1668.
            L_80187728:
                c.S1 = c.S1 + 188;
                c.V0 = mem.ReadU16((c.S3 + 46));
                mem.WriteU8((c.S3 + 134), 0);
                c.V0 = c.V0 + 1;
                mem.WriteU16((c.S3 + 46), (ushort)c.V0);
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                c.A0 = 1668;
                c.RA = 2149243532;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.A0 = 1;
                goto L_80188318;
            // Sub-step 1 calls func_801C0134(3) on a zero animation result (table +3200). It sets
            // the byte at S3+134 to 1 when the word at S3+80 equals 16.
            L_801873C4:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 3200;
                c.A1 = c.S3;
                c.RA = 2149243556;
                BO0_AnimateEntity(c, m);
                if (c.V0 == 0)
                {
                    c.A0 = 3;
                    c.RA = 2149243572;
                    func_801C0134(c, m);
                }
                c.V1 = mem.ReadU32((c.S3 + 80));
                c.V0 = 16;
                if (c.V1 != c.V0)
                {
                    c.A0 = 1;
                    goto L_80188318;
                }
                c.A0 = 1;
                c.V0 = 1;
                mem.WriteU8((c.S3 + 134), (byte)c.V0);
                goto L_80188318;
            // On sub-step 0, a set bit 256 in S3+2 sends control to func_801C0134(3). Otherwise
            // the sub-step becomes 1 and animation continues in the same update.
            L_80187404:
                c.V0 = mem.ReadU16((c.S3 + 46));
                if (c.V0 == 0)
                {
                    c.V0 = mem.ReadU16((c.S3 + 2));
                    c.V0 = c.V0 & 256;
                    if (c.V0 != 0)
                    {
                        goto L_801877B8;
                    }
                    c.V0 = mem.ReadU16((c.S3 + 46));
                    c.V0 = c.V0 + 1;
                    mem.WriteU16((c.S3 + 46), (ushort)c.V0);
                }
                c.A0 = 2149056512;
                c.A0 = c.A0 + 3108;
                c.A1 = c.S3;
                c.RA = 2149243668;
                BO0_AnimateEntity(c, m);
                if (c.V0 == 0)
                {
                    c.A0 = 3;
                    c.RA = 2149243684;
                    func_801C0134(c, m);
                }
                // Once the word at S3+80 equals 4, func_801C55AC gets 2001, and the routine at
                // 2149317988 is called with a range from a global base to 6016 bytes past it,
                // which is 32 slots of 188. A nonzero result is set up with code 48 and takes a
                // copy of S3+20.
                c.V1 = mem.ReadU32((c.S3 + 80));
                c.V0 = 4;
                if (c.V1 != c.V0)
                {
                    c.A0 = 1;
                    goto L_80188318;
                }
                c.A0 = 1;
                c.A0 = 2001;
                c.RA = 2149243708;
                func_801C55AC(c, m);
                c.A0 = 2148007936;
                c.A0 = c.A0 - 22184;
                c.A1 = c.A0 + 6016;
                c.RA = 2149243724;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149317988);
                c.S2 = c.V0;
                if (c.S2 == 0)
                {
                    c.A0 = 48;
                    goto L_80188308;
                }
                c.A0 = 48;
                c.A1 = c.S3;
                c.A2 = c.S2;
                c.RA = 2149243748;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149312456);
                c.V0 = mem.ReadU16((c.S3 + 20));
                mem.WriteU16((c.S2 + 20), (ushort)c.V0);
                goto L_80188308;
            // Sub-step 0 goes to the slot count, 1 to the slot-10 setup after this block, 2 to
            // L_8018757C, 3 to L_8018759C, and others to the tail.
            L_80187474:
                c.V1 = mem.ReadU16((c.S3 + 46));
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    c.V0 = (int)c.V1 < 2 ? 1U : 0;
                }
                else
                {
                    c.V0 = (int)c.V1 < 2 ? 1U : 0;
                    if (c.V0 != 0)
                    {
                        if (c.V1 == 0)
                        {
                            c.S4 = 0;
                            goto L_80187514;
                        }
                        c.S4 = 0;
                        c.A0 = 1;
                        goto L_80188318;
                    }
                    c.V0 = 2;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3;
                        goto L_8018757C;
                    }
                    c.V0 = 3;
                    if (c.V1 == c.V0)
                    {
                        c.A0 = 1;
                        goto L_8018759C;
                    }
                    c.A0 = 1;
                    goto L_80188318;
                // Counts, over eight 188-byte slots starting at a fixed global base, those whose
                // halfword at +38 is nonzero. S0 runs from 7 down to −1, so the loop runs exactly
                // eight times.
                L_80187514:
                    c.S2 = 2148007936;
                    c.S2 = c.S2 - 22184;
                    c.S0 = 7;
                L_80187520:
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16((c.S2 + 38));
                    if (c.V0 == 0)
                    {
                        c.S0 = c.S0 - 1;
                    }
                    else
                    {
                        c.S0 = c.S0 - 1;
                        c.S4 = c.S4 + 1;
                    }
                    if ((int)c.S0 < 0)
                    {
                        goto L_8018755C;
                    }
                    c.S2 = c.S2 + 188;
                    goto L_80187520;
                // Five or more counted slots lead to func_801C0134(3). Fewer continue the
                // animation with table +3244 through L_80186FA4; for example, three counted slots
                // keep animating.
                L_8018755C:
                    c.S2 = c.S2 + 188;
                    c.V0 = c.S4 & 255;
                    c.V0 = c.V0 < 5 ? 1U : 0;
                    if (c.V0 == 0)
                    {
                        goto L_801877B8;
                    }
                    c.A0 = 2149056512;
                    c.A0 = c.A0 + 3244;
                    goto L_80186FA4;
                }
                // Sub-step 1 hands the slot at S3+1880 (10×188) to the routine at 2149312456 with
                // A0=46 and A1=S3, and stores a back pointer at that slot's +164. It then moves
                // the slot's +6 down by 70, loads the S3+128 timer with 96, clears the byte at
                // S3+133, advances the sub-step and passes 1590 to func_801C55AC.
                c.A0 = 46;
                c.A1 = c.S3;
                c.A2 = c.S3 + 1880;
                c.RA = 2149243916;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149312456);
                c.V1 = mem.ReadU16((c.S3 + 46));
                c.V0 = 96;
                mem.WriteU16((c.S3 + 128), (ushort)c.V0);
                c.V0 = mem.ReadU16((c.S3 + 1886));
                c.A0 = 1590;
                mem.WriteU32((c.S3 + 2044), c.S3);
                mem.WriteU8((c.S3 + 133), 0);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 - 70;
                mem.WriteU16((c.S3 + 1886), (ushort)c.V0);
                mem.WriteU16((c.S3 + 46), (ushort)c.V1);
                c.RA = 2149243964;
                func_801C55AC(c, m);
                c.A0 = 1;
                goto L_80188318;
            // Sub-step 2 counts S3+128 down. From 96 it reaches zero on the 96th update, which
            // sets the byte at S3+133 to 1 and advances the sub-step.
            L_8018757C:
                c.V0 = mem.ReadU16((c.S3 + 128));
                c.V0 = c.V0 - 1;
                mem.WriteU16((c.S3 + 128), (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0)
                {
                    c.A0 = 1;
                    goto L_80188318;
                }
                c.A0 = 1;
                c.V0 = mem.ReadU16((c.S3 + 46));
                c.V1 = 1;
                mem.WriteU8((c.S3 + 133), (byte)c.V1);
                goto L_801AE688;
            // Sub-step 3 finishes with animation table +3260 through L_801877B0.
            L_8018759C:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 3260;
                goto L_801877B0;
            // Sub-steps 0..4 use a five-entry table at the fixed base minus 27676; 5 or more go to
            // the tail.
            L_801875A8:
                c.V1 = mem.ReadU16((c.S3 + 46));
                c.V0 = c.V1 < 5 ? 1U : 0;
                if (c.V0 == 0)
                {
                    c.V0 = (uint)((int)c.V1 << 2);
                    goto L_80188308;
                }
                c.V0 = (uint)((int)c.V1 << 2);
                // Compute jump target for 'jr' based on register '$v0'
                c.At = 2149253120;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At - 27676);
                switch (c.V0)
                {
                    case 2149244076: goto L_80187644;
                    case 2149244092: goto L_801ADCBC;
                    case 2149244204: goto L_80187694;
                    case 2149244284: goto L_801879C8;
                    case 2149246160: goto L_801877B8;
                }
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
            // This label continues the animation with table +3160 through L_80186FA4.
            L_80187644:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 3160;
                goto L_80186FA4;
            // Walks the nine slots after S3 (S3+188 onward), with S1 again 48 bytes into each. A
            // slot whose halfword at +38 is nonzero is left alone. An empty one gets code 45, the
            // next pair of halfwords from the table at +3028 as its +2 and +6, its index 0..8 at
            // +48, and a back pointer. The table pointer advances only for slots that get set up,
            // so the pairs are used in order without gaps.
            L_801ADCBC:
                c.S2 = c.S3 + 188;
                c.S4 = 2149056512;
                c.S4 = c.S4 + 3028;
                c.S0 = 0;
                c.S1 = c.S3 + 236;
            L_801876A8:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S1 - 10);
                if (c.V0 != 0)
                {
                    c.A0 = 45;
                    goto L_801876FC;
                }
                c.A0 = 45;
                c.A1 = c.S2;
                c.RA = 2149244136;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149312340);
                c.V0 = mem.ReadU16((c.S4));
                c.S4 = c.S4 + 2;
                mem.WriteU16(c.S1 - 46, (ushort)c.V0);
                c.V0 = mem.ReadU16((c.S4));
                c.S4 = c.S4 + 2;
                mem.WriteU32((c.S1 + 116), c.S3);
                mem.WriteU16((c.S1), (ushort)c.S0);
                mem.WriteU16(c.S1 - 42, (ushort)c.V0);
            L_801876FC:
                c.S0 = c.S0 + 1;
                c.S1 = c.S1 + 188;
                c.V0 = (int)c.S0 < 9 ? 1U : 0;
                if (c.V0 == 0)
                {
                    goto L_80187778;
                }
                c.S2 = c.S2 + 188;
                goto L_801876A8;
            // Afterwards the byte at S3+132 is cleared, and L_801AE4A0 advances the sub-step and
            // passes 2070 to func_801C55AC.
            L_80187778:
                c.S2 = c.S2 + 188;
                c.V0 = mem.ReadU16((c.S3 + 46));
                c.A0 = 2070;
                mem.WriteU8((c.S3 + 132), 0);
                goto L_801AE4A0;
            // Checks the same nine slots. S4 stays 1 unless some slot has a nonzero halfword at
            // +38 together with a zero halfword at +60. Example: if every slot has +38 at zero, S4
            // stays 1 and the sub-step advances; one slot with +38 set and +60 zero holds it back.
            L_80187694:
                c.S4 = 1;
                c.S0 = 0;
                c.V1 = c.S3 + 248;
            L_801ADD38:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.V1 - 22);
                if (c.V0 == 0)
                {
                    c.S0 = c.S0 + 1;
                }
                else
                {
                    c.S0 = c.S0 + 1;
                    c.V0 = mem.ReadU16((c.V1));
                    if (c.V0 != 0)
                    {
                        c.V0 = (int)c.S0 < 9 ? 1U : 0;
                        goto L_80187800;
                    }
                    c.V0 = (int)c.S0 < 9 ? 1U : 0;
                    c.S4 = 0;
                }
                c.V0 = (int)c.S0 < 9 ? 1U : 0;
            L_80187800:
                if (c.V0 == 0)
                {
                    goto L_8018792C;
                }
                c.V1 = c.V1 + 188;
                goto L_801ADD38;
            L_8018792C:
                c.V1 = c.V1 + 188;
                c.V0 = c.S4 & 255;
                if (c.V0 == 0)
                {
                    c.A0 = 1;
                    goto L_80188318;
                }
                c.A0 = 1;
                goto L_801AE684;
            // A zero animation result (table +3180) advances the sub-step. When S3+80 equals 5,
            // func_801C55AC gets 2072 if the signed halfword at S3+82 is zero, and the byte at
            // S3+132 is set to 1 either way.
            L_801879C8:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 3180;
                c.A1 = c.S3;
                c.RA = 2149244300;
                BO0_AnimateEntity(c, m);
                if (c.V0 == 0)
                {
                    c.V0 = mem.ReadU16((c.S3 + 46));
                    c.V0 = c.V0 + 1;
                    mem.WriteU16((c.S3 + 46), (ushort)c.V0);
                }
                c.V1 = mem.ReadU16((c.S3 + 80));
                c.V0 = 5;
                if (c.V1 != c.V0)
                {
                    c.A0 = 1;
                    goto L_80188318;
                }
                c.A0 = 1;
                c.V0 = (uint)(short)mem.ReadU16((c.S3 + 82));
                if (c.V0 != 0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    c.A0 = 2072;
                    c.RA = 2149244364;
                    func_801C55AC(c, m);
                    c.V0 = 1;
                }
                mem.WriteU8((c.S3 + 132), (byte)c.V0);
                goto L_80188308;
            // Sub-step 1 only advances. Sub-step 0 animates with table +3136 through L_80186FA4, 2
            // animates with table +3148 through L_801877B0, and others go to the tail.
            L_80187A00:
                c.V1 = mem.ReadU16((c.S3 + 46));
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    c.V0 = (int)c.V1 < 2 ? 1U : 0;
                    goto L_801AE684;
                }
                c.V0 = (int)c.V1 < 2 ? 1U : 0;
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.A0 = 1;
                        goto L_80187A48;
                    }
                    c.A0 = 1;
                    goto L_80188318;
                }
                c.V0 = 2;
                if (c.V1 == c.V0)
                {
                    c.A0 = 1;
                    goto L_80187B50;
                }
                c.A0 = 1;
                goto L_80188318;
            L_80187A48:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 3136;
                goto L_80186FA4;
            L_80187B50:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 3148;
                goto L_801877B0;
            // Sub-steps 0 and 1 both set the word at S3+8 and the halfword at S3+86. They then
            // share L_801ADEC0, which loads S3+128 with 8 and jumps the sub-step to 2.
            L_801ADE34:
                c.V1 = mem.ReadU16((c.S3 + 46));
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    c.V0 = (int)c.V1 < 2 ? 1U : 0;
                }
                else
                {
                    c.V0 = (int)c.V1 < 2 ? 1U : 0;
                    if (c.V0 != 0)
                    {
                        if (c.V1 == 0)
                        {
                            c.V0 = 131072;
                            goto L_801ADE7C;
                        }
                        c.V0 = 131072;
                        c.A0 = 1;
                        goto L_80188318;
                    }
                    c.V0 = 2;
                    if (c.V1 == c.V0)
                    {
                        c.A0 = 1;
                        goto L_801ADED0;
                    }
                    c.A0 = 1;
                    goto L_80188318;
                // Sub-step 0 writes 147456 (131072|16384) into S3+8, or −147456 when S3+20 is
                // nonzero, and sets S3+86 to 25.
                L_801ADE7C:
                    c.V1 = mem.ReadU16((c.S3 + 20));
                    c.V0 = c.V0 | 16384;
                    if (c.V1 == 0)
                    {
                        mem.WriteU32((c.S3 + 8), c.V0);
                    }
                    else
                    {
                        mem.WriteU32((c.S3 + 8), c.V0);
                        c.V0 = 4294770688;
                        c.V0 = c.V0 | 49152;
                        mem.WriteU32((c.S3 + 8), c.V0);
                    }
                    c.V0 = 25;
                    goto L_801ADEC0;
                }
                // Sub-step 1 uses the opposite signs, −147456 for a zero S3+20, and sets S3+86 to
                // 45.
                c.V0 = 4294770688;
                c.V1 = mem.ReadU16((c.S3 + 20));
                c.V0 = c.V0 | 49152;
                if (c.V1 == 0)
                {
                    mem.WriteU32((c.S3 + 8), c.V0);
                }
                else
                {
                    mem.WriteU32((c.S3 + 8), c.V0);
                    c.V0 = 131072;
                    c.V0 = c.V0 | 16384;
                    mem.WriteU32((c.S3 + 8), c.V0);
                }
                c.V0 = 45;
            L_801ADEC0:
                mem.WriteU16((c.S3 + 86), (ushort)c.V0);
                c.V0 = 8;
                mem.WriteU16((c.S3 + 128), (ushort)c.V0);
                c.V0 = 2;
                mem.WriteU16((c.S3 + 46), (ushort)c.V0);
                goto L_80188308;
            // Sub-step 2 runs the collision routine with table +3020 and counts S3+128 down. Each
            // time the timer hits zero it reloads 8 and asks the routine at 2149317988 for a slot
            // in a second global range. A nonzero result gets code 44, S3+86 at its +48 and S3+20
            // at its +20, so a spawn happens every eighth update.
            L_801ADED0:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 3020;
                c.RA = 2149244640;
                BO0_UnkCollisionFunc2(c, m);
                c.V0 = mem.ReadU16((c.S3 + 128));
                c.V0 = c.V0 - 1;
                mem.WriteU16((c.S3 + 128), (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0)
                {
                    c.V0 = 8;
                }
                else
                {
                    c.V0 = 8;
                    mem.WriteU16((c.S3 + 128), (ushort)c.V0);
                    c.A0 = 2148007936;
                    c.A0 = c.A0 - 10152;
                    c.A1 = c.A0 + 6016;
                    c.RA = 2149244688;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149317988);
                    c.S2 = c.V0;
                    if (c.S2 == 0)
                    {
                        c.A0 = 44;
                    }
                    else
                    {
                        c.A0 = 44;
                        c.A1 = c.S3;
                        c.A2 = c.S2;
                        c.RA = 2149244712;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149312456);
                        c.V0 = mem.ReadU16((c.S3 + 86));
                        mem.WriteU16((c.S2 + 48), (ushort)c.V0);
                        c.V0 = mem.ReadU16((c.S3 + 20));
                        mem.WriteU16((c.S2 + 20), (ushort)c.V0);
                    }
                }
                // With S3+86 at 45, a nonzero S3+8 together with a fixed routine result below 97
                // leaves things as they are. Otherwise S3+20 is refreshed from the low bit of
                // another routine and func_801C0134(3) runs.
                c.V1 = (uint)(short)mem.ReadU16((c.S3 + 86));
                c.V0 = 45;
                if (c.V1 != c.V0)
                {
                    c.V0 = 25;
                }
                else
                {
                    c.V0 = 25;
                    c.V0 = mem.ReadU32((c.S3 + 8));
                    if (c.V0 != 0)
                    {
                        c.RA = 2149244776;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149316596);
                        c.V0 = (int)c.V0 < 97 ? 1U : 0;
                        if (c.V0 != 0)
                        {
                            goto L_801ADF8C;
                        }
                    }
                    c.RA = 2149244796;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149316708);
                    c.V0 = c.V0 & 1;
                    mem.WriteU16((c.S3 + 20), (ushort)c.V0);
                    c.A0 = 3;
                    c.RA = 2149244812;
                    func_801C0134(c, m);
                L_801ADF8C:
                    c.V1 = (uint)(short)mem.ReadU16((c.S3 + 86));
                    c.V0 = 25;
                }
                // With S3+86 at 25, a nonzero S3+8 and a routine result of 112 or more end the
                // update. Any other case refreshes S3+20 and calls func_801C0134(3). Values of
                // S3+86 other than 25 go to the tail.
                if (c.V1 != c.V0)
                {
                    goto L_80188308;
                }
                c.V0 = mem.ReadU32((c.S3 + 8));
                if (c.V0 != 0)
                {
                    c.RA = 2149244852;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149316596);
                    c.V0 = (int)c.V0 < 112 ? 1U : 0;
                    if (c.V0 == 0)
                    {
                        c.A0 = 1;
                        goto L_80188318;
                    }
                    c.A0 = 1;
                }
                c.RA = 2149244872;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149316708);
                c.V0 = c.V0 & 1;
                mem.WriteU16((c.S3 + 20), (ushort)c.V0);
                goto L_801877B8;
            // Sub-steps 0..5 use a table at the fixed base minus 27652, whose entries can reach
            // any of the thirteen labels listed; 6 or more go to the tail.
            L_801ADFD4:
                c.V1 = mem.ReadU16((c.S3 + 46));
                c.V0 = c.V1 < 6 ? 1U : 0;
                if (c.V0 == 0)
                {
                    c.V0 = (uint)((int)c.V1 << 2);
                    goto L_80188308;
                }
                c.V0 = (uint)((int)c.V1 << 2);
                // Compute jump target for 'jr' based on register '$v0'
                c.At = 2149253120;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At - 27652);
                switch (c.V0)
                {
                    case 2149244928: goto L_801AE000;
                    case 2149245124: goto L_801AE0C4;
                    case 2149245248: goto L_801AE140;
                    case 2149245292: goto L_801AE16C;
                    case 2149245620: goto L_801AE2B4;
                    case 2149245740: goto L_801AE32C;
                    case 2149246220: goto L_80187B13;
                    case 2149246256: goto L_80187B38;
                    case 2149246376: goto L_80187D70;
                    case 2149246500: goto L_80187E20;
                    case 2149246540: goto L_80187E90;
                    case 2149246608: goto L_80187F2C;
                    case 2149246700: goto L_80187FC8;
                }
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
            // Forms the sum of the first global and S3+2. Below 96 with a nonzero S3+20, or 433 or
            // more with a zero S3+20, func_801C0134(3) runs instead of the animation.
            L_801AE000:
                c.V0 = 2147942400;
                c.V0 = mem.ReadU16(c.V0 + 12430);
                c.V1 = mem.ReadU16((c.S3 + 2));
                c.V0 = c.V0 + c.V1;
                c.A1 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 96 ? 1U : 0;
                if (c.V0 == 0)
                {
                    c.V0 = c.A1 << 16;
                }
                else
                {
                    c.V0 = c.A1 << 16;
                    c.V0 = mem.ReadU16((c.S3 + 20));
                    if (c.V0 != 0)
                    {
                        c.V0 = c.A1 << 16;
                        goto L_801877B8;
                    }
                    c.V0 = c.A1 << 16;
                }
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 433 ? 1U : 0;
                if (c.V0 == 0)
                {
                    c.V0 = mem.ReadU16((c.S3 + 20));
                    if (c.V0 == 0)
                    {
                        goto L_801877B8;
                    }
                }
                c.A0 = 2149056512;
                c.A0 = c.A0 + 3328;
                c.A1 = c.S3;
                c.RA = 2149245036;
                BO0_AnimateEntity(c, m);
                if (c.V0 != 0)
                {
                    c.A0 = 1;
                    goto L_80188318;
                }
                // When animation +3328 returns zero, S3+12 becomes −294912 (4294639616|32768 as a
                // signed word), S3+8 is cleared and S3+86 becomes 25. The byte at S3+135 records
                // whether S3+2 is greater than the second global, compared as signed values.
                c.A0 = 1;
                c.V0 = 4294639616;
                c.V1 = (uint)(short)mem.ReadU16((c.S3 + 2));
                c.V0 = c.V0 | 32768;
                mem.WriteU32((c.S3 + 12), c.V0);
                c.V0 = 25;
                mem.WriteU32((c.S3 + 8), 0);
                mem.WriteU16((c.S3 + 86), (ushort)c.V0);
                c.V0 = 2147942400;
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13274);
                c.V0 = (int)c.V0 < (int)c.V1 ? 1U : 0;
                if (c.V0 == 0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    mem.WriteU8((c.S3 + 135), (byte)c.V0);
                    goto L_801AE0B4;
                }
                mem.WriteU8((c.S3 + 135), 0);
            // Also reached from L_80186FA4: calls the fixed routine with A0=1 before the tail.
            L_801AE0B4:
                c.A0 = 1;
                c.RA = 2149245116;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149318996);
                c.A0 = 1;
                goto L_80188318;
            // On each update, after func_801BF8A8, S3+12 rises by 8192 while it is at or below
            // −98304 and by 4096 above that. Not counting changes made by func_801BF8A8, from
            // −294912 it takes 25 steps of 8192 to reach −90112 and 22 of 4096 to reach 0, so the
            // 47th update passes the sign test.
            L_801AE0C4:
                c.RA = 2149245132;
                func_801BF8A8(c, m);
                c.V0 = 4294836224;
                c.V1 = mem.ReadU32((c.S3 + 12));
                c.V0 = c.V0 | 32768;
                c.V0 = (int)c.V0 < (int)c.V1 ? 1U : 0;
                if (c.V0 != 0)
                {
                    c.V0 = c.V1 + 4096;
                }
                else
                {
                    c.V0 = c.V1 + 4096;
                    c.V0 = c.V1 + 8192;
                }
                mem.WriteU32((c.S3 + 12), c.V0);
                c.V0 = mem.ReadU32((c.S3 + 12));
                // While S3+12 is negative, the update ends here. At zero or above, S3+8 becomes
                // −196608 if the byte at S3+135 is set, else 196608. S3+86 is 25 when S3+20 equals
                // that byte, else 45. S3+128 is loaded with 24 and the sub-step advances.
                if ((int)c.V0 < 0)
                {
                    c.A0 = 1;
                    goto L_80188318;
                }
                c.A0 = 1;
                c.V0 = mem.ReadU8((c.S3 + 135));
                if (c.V0 != 0)
                {
                    c.V0 = 4294770688;
                }
                else
                {
                    c.V0 = 4294770688;
                    c.V0 = 196608;
                }
                mem.WriteU32((c.S3 + 8), c.V0);
                c.V1 = mem.ReadU16((c.S3 + 20));
                c.V0 = mem.ReadU8((c.S3 + 135));
                if (c.V1 != c.V0)
                {
                    c.V0 = 45;
                }
                else
                {
                    c.V0 = 45;
                    c.V0 = 25;
                }
                mem.WriteU16((c.S3 + 86), (ushort)c.V0);
                c.V0 = mem.ReadU16((c.S3 + 46));
                c.V1 = 24;
                mem.WriteU16((c.S3 + 128), (ushort)c.V1);
                goto L_801AE688;
            // Counts S3+128 down from 24. On reaching zero it reloads 8 and advances the sub-step.
            L_801AE140:
                c.V0 = mem.ReadU16((c.S3 + 128));
                c.V0 = c.V0 - 1;
                mem.WriteU16((c.S3 + 128), (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0)
                {
                    c.A0 = 1;
                    goto L_80188318;
                }
                c.A0 = 1;
                c.V0 = mem.ReadU16((c.S3 + 46));
                c.V1 = 8;
                mem.WriteU16((c.S3 + 128), (ushort)c.V1);
                goto L_801AE688;
            // Runs the same every-eighth-update slot spawn as L_801ADED0. Then func_801BF8A8 runs
            // and S3+20 is refreshed from a routine's low bit.
            L_801AE16C:
                c.V0 = mem.ReadU16((c.S3 + 128));
                c.V0 = c.V0 - 1;
                mem.WriteU16((c.S3 + 128), (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0)
                {
                    c.V0 = 8;
                }
                else
                {
                    c.V0 = 8;
                    mem.WriteU16((c.S3 + 128), (ushort)c.V0);
                    c.A0 = 2148007936;
                    c.A0 = c.A0 - 10152;
                    c.A1 = c.A0 + 6016;
                    c.RA = 2149245340;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149317988);
                    c.S2 = c.V0;
                    if (c.S2 == 0)
                    {
                        c.A0 = 44;
                    }
                    else
                    {
                        c.A0 = 44;
                        c.A1 = c.S3;
                        c.A2 = c.S2;
                        c.RA = 2149245364;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149312456);
                        c.V0 = mem.ReadU16((c.S3 + 86));
                        mem.WriteU16((c.S2 + 48), (ushort)c.V0);
                        c.V0 = mem.ReadU16((c.S3 + 20));
                        mem.WriteU16((c.S2 + 20), (ushort)c.V0);
                    }
                }
                c.RA = 2149245396;
                func_801BF8A8(c, m);
                c.RA = 2149245404;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149316708);
                c.V1 = mem.ReadU8((c.S3 + 135));
                c.V0 = c.V0 & 1;
                mem.WriteU16((c.S3 + 20), (ushort)c.V0);
                // S3+86 becomes 25 when the byte at S3+135 equals the new S3+20, else 45.
                c.V0 = mem.ReadU16((c.S3 + 20));
                if (c.V1 != c.V0)
                {
                    c.V0 = 45;
                }
                else
                {
                    c.V0 = 45;
                    c.V0 = 25;
                }
                mem.WriteU16((c.S3 + 86), (ushort)c.V0);
                // The sub-step advances when the sum of the first global and S3+2 is below 56
                // while S3+8 is negative, or 457 or more while S3+8 is positive. Example: a sum of
                // 40 with S3+8 at −196608 advances.
                c.V0 = 2147942400;
                c.V0 = mem.ReadU16(c.V0 + 12430);
                c.V1 = mem.ReadU16((c.S3 + 2));
                c.V0 = c.V0 + c.V1;
                c.A1 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 56 ? 1U : 0;
                if (c.V0 == 0)
                {
                    c.V0 = c.A1 << 16;
                }
                else
                {
                    c.V0 = c.A1 << 16;
                    c.V0 = mem.ReadU32((c.S3 + 8));
                    if ((int)c.V0 >= 0)
                    {
                        c.V0 = c.A1 << 16;
                    }
                    else
                    {
                        c.V0 = c.A1 << 16;
                        c.V0 = mem.ReadU16((c.S3 + 46));
                        c.V0 = c.V0 + 1;
                        mem.WriteU16((c.S3 + 46), (ushort)c.V0);
                        c.V0 = c.A1 << 16;
                    }
                }
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 457 ? 1U : 0;
                if (c.V0 == 0)
                {
                    c.V0 = mem.ReadU32((c.S3 + 8));
                    if ((int)c.V0 > 0)
                    {
                        c.V0 = mem.ReadU16((c.S3 + 46));
                        c.V0 = c.V0 + 1;
                        mem.WriteU16((c.S3 + 46), (ushort)c.V0);
                    }
                }
                // A fixed routine result of 81 or more, together with another routine's low bit
                // differing from the byte at S3+135, also advances the sub-step. Otherwise the
                // update ends.
                c.RA = 2149245576;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149316596);
                c.V0 = (int)c.V0 < 81 ? 1U : 0;
                if (c.V0 != 0)
                {
                    c.A0 = 1;
                    goto L_80188318;
                }
                c.A0 = 1;
                c.S0 = mem.ReadU8((c.S3 + 135));
                c.RA = 2149245600;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149316708);
                c.V0 = c.V0 & 1;
                if (c.S0 == c.V0)
                {
                    c.A0 = 1;
                    goto L_80188318;
                }
                c.A0 = 1;
                goto L_801AE684;
            // Clamps the sum of the first global and S3+2 to 56..456 by writing S3+2 back as 56 or
            // 456 minus the global, and zeroes S3+8 when the sum goes out of range. Example: a
            // global of 10 and S3+2 of 30 give 40, so S3+2 becomes 46. Then S3+12 drops by 8192.
            L_801AE2B4:
                c.A1 = 2147942400;
                c.A1 = c.A1 + 12430;
                c.V0 = mem.ReadU16((c.A1));
                c.V1 = mem.ReadU16((c.S3 + 2));
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.A0 < 56 ? 1U : 0;
                if (c.V0 == 0)
                {
                    c.V0 = 56;
                }
                else
                {
                    c.V0 = 56;
                    mem.WriteU32((c.S3 + 8), 0);
                    c.V1 = mem.ReadU16((c.A1));
                    c.V0 = c.V0 - c.V1;
                    mem.WriteU16((c.S3 + 2), (ushort)c.V0);
                }
                c.V0 = (int)c.A0 < 457 ? 1U : 0;
                if (c.V0 != 0)
                {
                    c.V0 = 456;
                }
                else
                {
                    c.V0 = 456;
                    mem.WriteU32((c.S3 + 8), 0);
                    c.V1 = mem.ReadU16((c.A1));
                    c.V0 = c.V0 - c.V1;
                    mem.WriteU16((c.S3 + 2), (ushort)c.V0);
                }
                c.V0 = mem.ReadU32((c.S3 + 12));
                c.A0 = 2149056512;
                c.A0 = c.A0 + 3004;
                c.V0 = c.V0 - 8192;
                mem.WriteU32((c.S3 + 12), c.V0);
                goto L_801AE488;
            // Finishes with animation table +3344 through L_801877B0.
            L_801AE32C:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 3344;
                goto L_801877B0;
            // Sub-step 0 goes to L_801AE378, 1 to the timer code after it, 2 to L_801AE4B8, and
            // others to the tail.
            L_801AE33C:
                c.V1 = mem.ReadU16((c.S3 + 46));
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    c.V0 = (int)c.V1 < 2 ? 1U : 0;
                }
                else
                {
                    c.V0 = (int)c.V1 < 2 ? 1U : 0;
                    if (c.V0 != 0)
                    {
                        if (c.V1 == 0)
                        {
                            c.A0 = 1;
                            goto L_801AE378;
                        }
                        c.A0 = 1;
                        goto L_80188318;
                    }
                    c.V0 = 2;
                    if (c.V1 == c.V0)
                    {
                        c.A0 = 1;
                        goto L_801AE4B8;
                    }
                    c.A0 = 1;
                    goto L_80188318;
                // On a zero result from animation +3292, S3+8 becomes −262144, or 262144 when
                // S3+20 is nonzero. S3+12 becomes −196608, S3+86 becomes 45 and S3+128 becomes 8,
                // and the fixed routine runs with A0=1.
                L_801AE378:
                    c.A0 = 2149056512;
                    c.A0 = c.A0 + 3292;
                    c.A1 = c.S3;
                    c.RA = 2149245832;
                    BO0_AnimateEntity(c, m);
                    if (c.V0 != 0)
                    {
                        c.A0 = 1;
                        goto L_80188318;
                    }
                    c.A0 = 1;
                    c.V1 = mem.ReadU16((c.S3 + 20));
                    c.V0 = 4294705152;
                    if (c.V1 == 0)
                    {
                        mem.WriteU32((c.S3 + 8), c.V0);
                    }
                    else
                    {
                        mem.WriteU32((c.S3 + 8), c.V0);
                        c.V0 = 262144;
                        mem.WriteU32((c.S3 + 8), c.V0);
                    }
                    c.A0 = 1;
                    c.V0 = 4294770688;
                    mem.WriteU32((c.S3 + 12), c.V0);
                    c.V0 = 45;
                    mem.WriteU16((c.S3 + 86), (ushort)c.V0);
                    c.V0 = 8;
                    mem.WriteU16((c.S3 + 128), (ushort)c.V0);
                    c.RA = 2149245896;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149318996);
                    c.A0 = 1;
                    goto L_80188318;
                }
                // Sub-step 1 spawns every eighth update like the steps above, then clamps the sum
                // to 56..456 by rewriting S3+2. Unlike L_801AE2B4, it leaves S3+8 unchanged.
                c.V0 = mem.ReadU16((c.S3 + 128));
                c.V0 = c.V0 - 1;
                mem.WriteU16((c.S3 + 128), (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0)
                {
                    c.V0 = 8;
                }
                else
                {
                    c.V0 = 8;
                    mem.WriteU16((c.S3 + 128), (ushort)c.V0);
                    c.A0 = 2148007936;
                    c.A0 = c.A0 - 10152;
                    c.A1 = c.A0 + 6016;
                    c.RA = 2149245952;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149317988);
                    c.S2 = c.V0;
                    if (c.S2 == 0)
                    {
                        c.A0 = 44;
                    }
                    else
                    {
                        c.A0 = 44;
                        c.A1 = c.S3;
                        c.A2 = c.S2;
                        c.RA = 2149245976;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149312456);
                        c.V0 = mem.ReadU16((c.S3 + 86));
                        mem.WriteU16((c.S2 + 48), (ushort)c.V0);
                        c.V0 = mem.ReadU16((c.S3 + 20));
                        mem.WriteU16((c.S2 + 20), (ushort)c.V0);
                    }
                }
                c.V1 = 2147942400;
                c.V1 = c.V1 + 12430;
                c.A1 = mem.ReadU16((c.V1));
                c.V0 = mem.ReadU16((c.S3 + 2));
                c.V0 = c.A1 + c.V0;
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.A0 < 56 ? 1U : 0;
                if (c.V0 == 0)
                {
                    c.V0 = 56;
                }
                else
                {
                    c.V0 = 56;
                    c.V0 = c.V0 - c.A1;
                    mem.WriteU16((c.S3 + 2), (ushort)c.V0);
                }
                c.V0 = (int)c.A0 < 457 ? 1U : 0;
                if (c.V0 != 0)
                {
                    c.V0 = 456;
                }
                else
                {
                    c.V0 = 456;
                    c.V1 = mem.ReadU16((c.V1));
                    c.V0 = c.V0 - c.V1;
                    mem.WriteU16((c.S3 + 2), (ushort)c.V0);
                }
                c.A0 = 2149056512;
                c.A0 = c.A0 + 3004;
            // A0 holds the table (+3004). A set low bit in the routine's result advances the
            // sub-step and passes 1607 to func_801C55AC; a clear bit goes to the tail.
            L_801AE488:
                c.RA = 2149246096;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149316868);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0)
                {
                    c.A0 = 1607;
                    goto L_80188308;
                }
                c.A0 = 1607;
                c.V0 = mem.ReadU16((c.S3 + 46));
            // V0 arrives holding S3+46, read by the caller, and A0 holds the value for
            // func_801C55AC, which is 2070 or 1607.
            L_801AE4A0:
                c.V0 = c.V0 + 1;
                mem.WriteU16((c.S3 + 46), (ushort)c.V0);
                c.RA = 2149246128;
                func_801C55AC(c, m);
                c.A0 = 1;
                goto L_80188318;
            L_801AE4B8:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 3308;
            // Common animation exit; A0 holds the table. A nonzero result from BO0_AnimateEntity
            // ends the update, and zero falls through to func_801C0134(3).
            L_801877B0:
                c.A1 = c.S3;
                c.RA = 2149246152;
                BO0_AnimateEntity(c, m);
                if (c.V0 != 0)
                {
                    c.A0 = 1;
                    goto L_80188318;
                }
                c.A0 = 1;
            L_801877B8:
                c.A0 = 3;
                c.RA = 2149246168;
                func_801C0134(c, m);
                c.A0 = 1;
                goto L_80188318;
            // Sub-steps 0..6 use a seven-entry table at the fixed base minus 27628; 7 or more go
            // to the tail.
            L_80187B98:
                c.V1 = mem.ReadU16((c.S3 + 46));
                c.V0 = c.V1 < 7 ? 1U : 0;
                if (c.V0 == 0)
                {
                    c.V0 = (uint)((int)c.V1 << 2);
                    goto L_80188308;
                }
                c.V0 = (uint)((int)c.V1 << 2);
                // Compute jump target for 'jr' based on register '$v0'
                c.At = 2149253120;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At - 27628);
                switch (c.V0)
                {
                    case 2149246220: goto L_80187B13;
                    case 2149246256: goto L_80187B38;
                    case 2149246376: goto L_80187D70;
                    case 2149246500: goto L_80187E20;
                    case 2149246540: goto L_80187E90;
                    case 2149246608: goto L_80187F2C;
                    case 2149246700: goto L_80187FC8;
                }
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
            // Clears S3+8, then advances the sub-step only when the routine called with table
            // +3004 returns a set low bit.
            L_80187B13:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 3004;
                mem.WriteU32((c.S3 + 8), 0);
                c.RA = 2149246236;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149316868);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0)
                {
                    c.A0 = 1;
                    goto L_80188318;
                }
                c.A0 = 1;
                goto L_801AE684;
            // Sets bit 256 in the words of 16 consecutive 188-byte blocks, starting 2956 bytes
            // before S3. Then it calls the fixed routine with A0=4.
            L_80187B38:
                c.S0 = 0;
                c.V1 = c.S3 - 2956;
            L_80187B3C:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = mem.ReadU32((c.V1));
                c.S0 = c.S0 + 1;
                c.V0 = c.V0 | 256;
                mem.WriteU32((c.V1), c.V0);
                c.V0 = (int)c.S0 < 16 ? 1U : 0;
                if (c.V0 == 0)
                {
                    goto L_80187B86;
                }
                c.V1 = c.V1 + 188;
                goto L_80187B3C;
            L_80187B86:
                c.V1 = c.V1 + 188;
                c.A0 = 4;
                c.RA = 2149246300;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149318996);
                // Subtracting 96 and masking to 16 bits turns the range test into one unsigned
                // compare, so sums of 96..416 end the update. Example: a sum of 100 gives 4, which
                // is under 321. A sum of 50 gives 65490, so S3+28 is set to 256, bit 2 is set in
                // S3+25, and the routine gets A0=2.
                c.V0 = 2147942400;
                c.V0 = mem.ReadU16(c.V0 + 12430);
                c.V1 = mem.ReadU16((c.S3 + 2));
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 - 96;
                c.V0 = c.V0 & 65535;
                c.V0 = c.V0 < 321 ? 1U : 0;
                if (c.V0 != 0)
                {
                    c.A0 = 1;
                    goto L_80188318;
                }
                c.A0 = 1;
                c.A0 = 2;
                c.V0 = mem.ReadU8((c.S3 + 25));
                c.V1 = 256;
                mem.WriteU16((c.S3 + 28), (ushort)c.V1);
                c.V0 = c.V0 | 2;
                mem.WriteU8((c.S3 + 25), (byte)c.V0);
                c.RA = 2149246368;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149318996);
                c.A0 = 1;
                goto L_80188318;
            // On a zero animation result (+3268), S3+28 drops by 32, and a nonzero remainder
            // enters the tail at L_8018831C with V0=5, as on the normal path. At zero, S3+25 and
            // S3+86 are cleared. S3+2 then moves 96 up when the sum is below 96, else 96 down,
            // before the routine gets A0=3.
            L_80187D70:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 3268;
                c.A1 = c.S3;
                c.RA = 2149246392;
                BO0_AnimateEntity(c, m);
                if (c.V0 != 0)
                {
                    c.A0 = 1;
                    goto L_80188318;
                }
                c.A0 = 1;
                c.V0 = mem.ReadU16((c.S3 + 28));
                c.V0 = c.V0 - 32;
                mem.WriteU16((c.S3 + 28), (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0)
                {
                    c.V0 = 5;
                    goto L_8018831C;
                }
                c.V0 = 5;
                c.V1 = mem.ReadU16((c.S3 + 2));
                mem.WriteU8((c.S3 + 25), 0);
                mem.WriteU16((c.S3 + 86), 0);
                c.V0 = 2147942400;
                c.V0 = mem.ReadU16(c.V0 + 12430);
                c.V0 = c.V1 + c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 96 ? 1U : 0;
                if (c.V0 != 0)
                {
                    c.V0 = c.V1 + 96;
                }
                else
                {
                    c.V0 = c.V1 + 96;
                    c.V0 = c.V1 - 96;
                }
                mem.WriteU16((c.S3 + 2), (ushort)c.V0);
            L_801877F0:
                c.A0 = 3;
                c.RA = 2149246492;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149318996);
                c.A0 = 1;
                goto L_80188318;
            // Calls the fixed routine with A0=4 once animation +3280 returns zero.
            L_80187E20:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 3280;
                c.A1 = c.S3;
                c.RA = 2149246516;
                BO0_AnimateEntity(c, m);
                if (c.V0 != 0)
                {
                    c.A0 = 1;
                    goto L_80188318;
                }
                c.A0 = 1;
                c.A0 = 4;
                c.RA = 2149246532;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149318996);
                c.A0 = 1;
                goto L_80188318;
            // Sets bit 1 of a global word before animating with table +3372. A zero result
            // advances the sub-step.
            L_80187E90:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 3372;
                c.V0 = 2149056512;
                c.V0 = mem.ReadU32(c.V0 + 2984);
                c.V0 = c.V0 | 1;
                c.At = 2149056512;
                mem.WriteU32(c.At + 2984, c.V0);
                c.A1 = c.S3;
                c.RA = 2149246580;
                BO0_AnimateEntity(c, m);
                if (c.V0 != 0)
                {
                    c.A0 = 1;
                    goto L_80188318;
                }
                c.A0 = 1;
            // L_801AE684 reads the sub-step, while callers that jump to L_801AE688 already hold it
            // in V0. Either way it is stored back one higher.
            L_801AE684:
                c.V0 = mem.ReadU16((c.S3 + 46));
            L_801AE688:
                c.V0 = c.V0 + 1;
                mem.WriteU16((c.S3 + 46), (ushort)c.V0);
                goto L_80188308;
            // Resets the next slot (S3+188) with DestroyEntity_bo0 and sets it up with code 50.
            // Its +6 becomes 464 minus a third global halfword, and its +20 becomes S3+20 with bit
            // 0 flipped. S3+128 ends at 160 and the sub-step advances.
            L_80187F2C:
                c.S2 = c.S3 + 188;
                c.A0 = c.S2;
                c.RA = 2149246620;
                DestroyEntity_bo0(c, m);
                c.A0 = 50;
                c.A1 = c.S3;
                c.A2 = c.S2;
                c.RA = 2149246636;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149312456);
                c.A1 = 2147942400;
                c.A1 = mem.ReadU16(c.A1 + 12434);
                c.V0 = 3;
                mem.WriteU16((c.S3 + 128), (ushort)c.V0);
                c.V0 = 160;
                mem.WriteU16((c.S3 + 128), (ushort)c.V0);
                c.V0 = 464;
                c.A0 = mem.ReadU16((c.S3 + 46));
                c.V1 = mem.ReadU16((c.S3 + 20));
                c.A0 = c.A0 + 1;
                c.V0 = c.V0 - c.A1;
                c.V1 = c.V1 ^ 1;
                mem.WriteU16((c.S3 + 194), (ushort)c.V0);
                mem.WriteU16((c.S3 + 208), (ushort)c.V1);
                mem.WriteU16((c.S3 + 46), (ushort)c.A0);
                goto L_80188308;
            // Counts S3+128 down from 160. At zero, S3+86 is cleared and S3+44 is set to 64, which
            // is at or above 33, so later updates skip the step table and run only the tail.
            L_80187FC8:
                c.V0 = mem.ReadU16((c.S3 + 128));
                c.V0 = c.V0 - 1;
                mem.WriteU16((c.S3 + 128), (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0)
                {
                    c.A0 = 1;
                    goto L_80188318;
                }
                c.A0 = 1;
                c.V0 = 64;
                mem.WriteU16((c.S3 + 86), 0);
                mem.WriteU16((c.S3 + 44), (ushort)c.V0);
                goto L_80188318;
            // Prints the signed S3+86 through FntPrint with a fixed format address, then reads a
            // global halfword. Bit 128 raises S3+86 by one, with S3+48 as a latch, so a bit that
            // stays set counts once until it is seen clear. Bit 32 lowers S3+86 the same way, with
            // S3+46 as its latch.
            L_80188180:
                c.A1 = (uint)(short)mem.ReadU16((c.S3 + 86));
                c.A0 = 2149253120;
                c.A0 = c.A0 - 27828;
                c.RA = 2149246764;
                SoTN_main.FntPrint(c, m);
                c.V0 = 2148073472;
                c.V0 = mem.ReadU16(c.V0 + 29848);
                c.V0 = c.V0 & 128;
                // If bit 128 is set while the S3+48 latch is already set, the update ends without
                // looking at bit 32.
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU16((c.S3 + 48));
                    if (c.V0 != 0)
                    {
                        c.A0 = 1;
                        goto L_80188318;
                    }
                    c.A0 = 1;
                    c.V0 = mem.ReadU16((c.S3 + 86));
                    c.V1 = mem.ReadU16((c.S3 + 48));
                    c.V0 = c.V0 + 1;
                    c.V1 = c.V1 | 1;
                    mem.WriteU16((c.S3 + 86), (ushort)c.V0);
                    mem.WriteU16((c.S3 + 48), (ushort)c.V1);
                }
                else
                {
                    mem.WriteU16((c.S3 + 48), 0);
                }
                c.V0 = 2148073472;
                c.V0 = mem.ReadU16(c.V0 + 29848);
                c.V0 = c.V0 & 32;
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU16((c.S3 + 46));
                    if (c.V0 != 0)
                    {
                        c.A0 = 1;
                        goto L_80188318;
                    }
                    c.A0 = 1;
                    c.V0 = mem.ReadU16((c.S3 + 86));
                    c.V1 = mem.ReadU16((c.S3 + 46));
                    c.V0 = c.V0 - 1;
                    c.V1 = c.V1 | 1;
                    mem.WriteU16((c.S3 + 86), (ushort)c.V0);
                    mem.WriteU16((c.S3 + 46), (ushort)c.V1);
                    goto L_80188318;
                }
                mem.WriteU16((c.S3 + 46), 0);
            }
        // Default entry: A0=1 supplies the halfwords at S3+16 and S3+18.
        L_80188308:
            c.A0 = 1;
        // V0=5 is the default byte for S3+70.
        L_80188318:
            c.V0 = 5;
        L_8018831C:
            mem.WriteU8((c.S3 + 70), (byte)c.V0);
            // (S3+86 − 45) compared as unsigned below 2 matches only 45 and 46, because other
            // values wrap to large numbers or exceed 1. Those two values set S3+70 to 4, S3+16 to
            // 0, and S3+71 to 18 instead of 28.
            c.V0 = mem.ReadU16((c.S3 + 86));
            c.V1 = 28;
            mem.WriteU16((c.S3 + 16), (ushort)c.A0);
            mem.WriteU16((c.S3 + 18), (ushort)c.A0);
            c.V0 = c.V0 - 45;
            c.V0 = c.V0 < 2 ? 1U : 0;
            if (c.V0 == 0)
            {
                mem.WriteU8((c.S3 + 71), (byte)c.V1);
            }
            else
            {
                mem.WriteU8((c.S3 + 71), (byte)c.V1);
                c.V0 = 4;
                mem.WriteU8((c.S3 + 70), (byte)c.V0);
                c.V0 = 18;
                mem.WriteU16((c.S3 + 16), 0);
                mem.WriteU16((c.S3 + 18), (ushort)c.A0);
                mem.WriteU8((c.S3 + 71), (byte)c.V0);
            }
            // Likewise, values 48, 49 and 50 set S3+18 to 10, S3+70 to 4, S3+16 to 0 and S3+71 to
            // 13, overriding the earlier settings.
            c.V0 = mem.ReadU16((c.S3 + 86));
            c.V0 = c.V0 - 48;
            c.V0 = c.V0 < 3 ? 1U : 0;
            if (c.V0 == 0)
            {
                c.V0 = 10;
            }
            else
            {
                c.V0 = 10;
                mem.WriteU16((c.S3 + 18), (ushort)c.V0);
                c.V0 = 4;
                mem.WriteU8((c.S3 + 70), (byte)c.V0);
                c.V0 = 13;
                mem.WriteU16((c.S3 + 16), 0);
                mem.WriteU8((c.S3 + 71), (byte)c.V0);
            }
            // Restores RA and S0–S5 from the frame and releases its 152 bytes, so S3 goes back to
            // the caller's value.
            c.RA = mem.ReadU32((c.SP + 144));
            c.S5 = mem.ReadU32((c.SP + 140));
            c.S4 = mem.ReadU32((c.SP + 136));
            c.S3 = mem.ReadU32((c.SP + 132));
            c.S2 = mem.ReadU32((c.SP + 128));
            c.S1 = mem.ReadU32((c.SP + 124));
            c.S0 = mem.ReadU32((c.SP + 120));
            c.SP = c.SP + 152;
        }
    }
}
