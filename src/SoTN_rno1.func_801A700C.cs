/*
 * Runs one entity's per-call work, chosen by a global mode word at 2149056512+2892. Mode 1 returns
 * at once. Any other mode first derives step values from rsin/rcos lookups. On the first call the
 * code initializes the entity and gets a linked list of 52-byte records through a dispatched call.
 * Mode 0 scatters the records at random positions with fixed steps, and mode 2 lays them out as a
 * grid shaped by two five-entry tables; a -1 result from the dispatched call destroys the entity.
 * Later calls in mode 0 move a quarter of the records and respawn any whose y goes negative, while
 * mode 2 advances both tables and rebuilds the grid; entity+100 (list index) and entity+128 (last
 * record) link setup to these updates.
 */
namespace Recompiled
{
    public static partial class SoTN_rno1
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801A700C(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // The cast throws an InvalidCastException if m is some other IMemory implementation.
            ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // The 112-byte frame holds the callee-saved registers at +72..+108, the entity pointer
            // at +16, and values computed early at +32..+64, so they are kept across the many
            // calls below.
            c.SP = c.SP - 112u;
            c.V1 = 2149056512u;
            // Mode word: 1 skips everything, 0 and 2 each select one of the two record layouts,
            // and it is re-read before each later decision instead of being kept in a register.
            c.V1 = mem.ReadU32(c.V1 + 2892u);
            c.V0 = 1u;
            mem.WriteU32(c.SP + 108u, c.RA);
            mem.WriteU32(c.SP + 104u, c.FP);
            mem.WriteU32(c.SP + 100u, c.S7);
            mem.WriteU32(c.SP + 96u, c.S6);
            mem.WriteU32(c.SP + 92u, c.S5);
            mem.WriteU32(c.SP + 88u, c.S4);
            mem.WriteU32(c.SP + 84u, c.S3);
            mem.WriteU32(c.SP + 80u, c.S2);
            mem.WriteU32(c.SP + 76u, c.S1);
            mem.WriteU32(c.SP + 72u, c.S0);
            // Both arms save the entity pointer at SP+16, the slot every later step reloads it
            // from, because A0 is reused for call arguments.
            if (c.V1 == c.V0)
            {
                mem.WriteU32(c.SP + 16u, c.A0);
            }
            else
            {
                mem.WriteU32(c.SP + 16u, c.A0);
                c.V0 = 2148073472u;
                // The signed halfword is scaled by 66 with shifts and an add: (v<<5)+v = 33v, then
                // <<1 gives 66v; for example v=10 passes 660 to rsin.
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 31796u);
                c.A0 = c.V0 << 5;
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 << 1;
                // Each call first loads RA with a return-address value; the caller's RA was saved
                // in the prologue and is restored at exit, so these writes do not reach the
                // caller.
                c.RA = 2149216360u;
                SoTN_main.rsin(c, m);
                // Index = (rsin result >> 10) + 4, then <<16 and >>15 sign-extend it to 16 bits
                // and double it into a byte offset into a halfword table. A result of 2048 gives
                // 2+4 = 6, so offset 12; for results within ±4096 the index runs 0 to 8.
                c.S0 = (uint)((int)c.V0 >> 10);
                c.S0 = c.S0 + 4u;
                c.S0 = c.S0 << 16;
                c.S0 = (uint)((int)c.S0 >> 15);
                c.At = 2149056512u;
                c.At = c.At + c.S0;
                // The signed entry at 2149056512+2820 is the argument for the next four trig
                // calls.
                c.S1 = (uint)(short)mem.ReadU16(c.At + 2820u);
                c.A0 = c.S1;
                c.RA = 2149216396u;
                // The four results: S2 = rcos>>8, S3 = -(rsin>>8), SP+56 = rcos<<4 and SP+48 =
                // -(rsin<<4). The two narrow ones are kept as halfwords at SP+40 and SP+32.
                SoTN_main.rcos(c, m);
                c.A0 = c.S1;
                c.S2 = (uint)((int)c.V0 >> 8);
                c.RA = 2149216408u;
                SoTN_main.rsin(c, m);
                c.A0 = c.S1;
                c.V0 = (uint)((int)c.V0 >> 8);
                c.S3 = 0u - c.V0;
                c.RA = 2149216424u;
                SoTN_main.rcos(c, m);
                c.A0 = c.S1;
                c.V0 = c.V0 << 4;
                mem.WriteU32(c.SP + 56u, c.V0);
                c.RA = 2149216440u;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 << 4;
                c.A3 = mem.ReadU32(c.SP + 16u);
                c.V0 = 0u - c.V0;
                // These slots, and SP+64 below, are what the mode-0 update reads back, so it uses
                // values computed on this same call.
                mem.WriteU16(c.SP + 40u, (ushort)c.S2);
                mem.WriteU16(c.SP + 32u, (ushort)c.S3);
                mem.WriteU32(c.SP + 48u, c.V0);
                c.At = 2149056512u;
                c.At = c.At + c.S0;
                // The second table starts 16 bytes after the first and uses the same byte offset;
                // its unsigned entry is the multiplier that both narrow step values are scaled by.
                c.S0 = mem.ReadU16(c.At + 2836u);
                c.V0 = mem.ReadU16(c.A3 + 44u);
                // A zero halfword at entity+44 selects the one-time setup; any other value goes
                // straight to the per-call updates.
                if (c.V0 != 0u)
                {
                    mem.WriteU16(c.SP + 64u, (ushort)c.S0);
                }
                else
                {
                    mem.WriteU16(c.SP + 64u, (ushort)c.S0);
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 1672u;
                    c.RA = 2149216508u;
                    // The mode word is re-read after RNO1_InitializeEntity rather than reusing the
                    // earlier value.
                    RNO1_InitializeEntity(c, m);
                    c.V0 = 2149056512u;
                    c.V0 = mem.ReadU32(c.V0 + 2892u);
                    if (c.V0 == 0u)
                    {
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32(c.V0 - 14372u);
                        c.A0 = 1967u;
                        c.RA = 2149216548u;
                        // Calls through a function address stored at 2147745792-14372, with
                        // A0=1967 as its only argument.
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.A0 = 18u;
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32(c.V0 - 14368u);
                        c.A1 = 128u;
                        c.RA = 2149216572u;
                        // A second dispatched call with A0=18 and A1=128; its V0, sign-extended
                        // from 16 bits, is the index of the first record in the list.
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 16;
                        c.A2 = (uint)((int)c.V0 >> 16);
                        c.A3 = mem.ReadU32(c.SP + 16u);
                        c.V0 = 4294967295u;
                        // A -1 result is still stored at entity+100, and then the entity is
                        // destroyed through L_801A7404, skipping all record setup.
                        if (c.A2 == c.V0)
                        {
                            mem.WriteU32(c.A3 + 100u, c.A2);
                            goto L_801A7404;
                        }
                        mem.WriteU32(c.A3 + 100u, c.A2);
                        // The step values are signed products read from LO: A1 = S2*multiplier and
                        // A0 = S3*multiplier, while FP and S3 become the SP+56 and SP+48 words
                        // times 48. For example, S2=10 and a multiplier of 32 give 320, and 320>>4
                        // = 20.
                        c.V0 = c.S2 << 16;
                        c.A3 = mem.ReadU16(c.SP + 64u);
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = c.A3 << 16;
                        c.V1 = (uint)((int)c.V1 >> 16);
                        var v1 = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)(v1);
                        c.HI = (uint)((ulong)(v1) >> 32);
                        c.A1 = c.LO;
                        c.V0 = c.S3 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        var v2 = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)(v2);
                        c.HI = (uint)((ulong)(v2) >> 32);
                        c.A0 = c.LO;
                        c.A3 = mem.ReadU32(c.SP + 56u);
                        c.V0 = 48u;
                        var v3 = (long)(int)c.A3 * (long)(int)c.V0;
                        c.LO = (uint)(v3);
                        c.HI = (uint)((ulong)(v3) >> 32);
                        c.FP = c.LO;
                        c.A3 = mem.ReadU32(c.SP + 48u);
                        var v4 = (long)(int)c.A3 * (long)(int)c.V0;
                        c.LO = (uint)(v4);
                        c.HI = (uint)((ulong)(v4) >> 32);
                        c.V1 = 2148007936u;
                        c.V1 = c.V1 + 28652u;
                        // The shift is logical on a uint, but only the low 16 bits are stored in
                        // the halfword fields, and those bits match an arithmetic shift.
                        c.S7 = c.A1 >> 4;
                        // Record address = base 2148007936+28652 + index*52, built as ((i*3)<<2 +
                        // i)<<2. Index 3 lands 156 bytes past the base.
                        c.V0 = c.A2 << 1;
                        c.V0 = c.V0 + c.A2;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A2;
                        c.V0 = c.V0 << 2;
                        c.S4 = c.V0 + c.V1;
                        c.S3 = c.LO;
                        // This guard only takes effect if the address sum wraps to zero; then no
                        // record is written.
                        if (c.S4 == 0u)
                        {
                            c.S6 = c.A0 >> 4;
                        }
                        else
                        {
                            c.S6 = c.A0 >> 4;
                            c.S2 = 8u;
                            c.S1 = 79u;
                            // Walks the list through the next pointer in word +0 until it reads
                            // zero. Every record gets bytes +4 and +5 set to 8, and +6, +16, +17
                            // and +18 set to 79.
                            do
                            {
                                // Each loop pass calls Interrupts.Poll before touching the record.
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                mem.WriteU8(c.S4 + 5u, (byte)c.S2);
                                mem.WriteU8(c.S4 + 4u, (byte)c.S2);
                                mem.WriteU8(c.S4 + 6u, (byte)c.S1);
                                mem.WriteU8(c.S4 + 18u, (byte)c.S1);
                                mem.WriteU8(c.S4 + 17u, (byte)c.S1);
                                mem.WriteU8(c.S4 + 16u, (byte)c.S1);
                                c.RA = 2149216752u;
                                SoTN_main.rand(c, m);
                                c.S0 = c.V0;
                                c.RA = 2149216760u;
                                SoTN_main.rand(c, m);
                                // Random x = (r1&255) - (r2&63) - 16, which lies in -79..239. A
                                // low byte of 100 and low six bits of 20 give 64.
                                c.S0 = c.S0 & 255u;
                                c.V0 = c.V0 & 63u;
                                c.S0 = c.S0 - c.V0;
                                c.S0 = c.S0 - 16u;
                                mem.WriteU16(c.S4 + 8u, (ushort)c.S0);
                                c.RA = 2149216784u;
                                SoTN_main.rand(c, m);
                                // Random y is the low byte of a third rand call, 0..255.
                                c.V0 = c.V0 & 255u;
                                mem.WriteU16(c.S4 + 10u, (ushort)c.V0);
                                // The steps are stored negated: halfwords +12 = -S7 and +14 = -S6,
                                // words +24 = -FP and +28 = -S3. The respawn path in the mode-0
                                // update writes the same values.
                                c.V0 = 0u - c.S7;
                                mem.WriteU16(c.S4 + 12u, (ushort)c.V0);
                                c.V1 = mem.ReadU16(c.S4 + 12u);
                                c.A0 = mem.ReadU16(c.S4 + 8u);
                                c.V0 = 0u - c.S6;
                                mem.WriteU16(c.S4 + 14u, (ushort)c.V0);
                                c.V0 = 0u - c.FP;
                                mem.WriteU32(c.S4 + 24u, c.V0);
                                c.V0 = 0u - c.S3;
                                mem.WriteU32(c.S4 + 28u, c.V0);
                                c.V0 = 72u;
                                mem.WriteU16(c.S4 + 38u, (ushort)c.V0);
                                c.V0 = mem.ReadU16(c.S4 + 14u);
                                mem.WriteU16(c.S4 + 50u, (ushort)(0));
                                // The second pair is the first position plus the halfword steps:
                                // +20 and +42 get x + (+12), and +22 and +46 get y + (+14).
                                c.V1 = c.V1 + c.A0;
                                c.A0 = mem.ReadU16(c.S4 + 10u);
                                mem.WriteU16(c.S4 + 20u, (ushort)c.V1);
                                mem.WriteU16(c.S4 + 42u, (ushort)c.V1);
                                c.V1 = mem.ReadU32(c.S4 + 0u);
                                c.V0 = c.V0 + c.A0;
                                mem.WriteU16(c.S4 + 22u, (ushort)c.V0);
                                // Only the record whose next pointer is zero reaches the else arm,
                                // so entity+128 ends up holding the list's last record. The mode-0
                                // update clears that record's fields on every call.
                                if (c.V1 != 0u)
                                {
                                    mem.WriteU16(c.S4 + 46u, (ushort)c.V0);
                                }
                                else
                                {
                                    mem.WriteU16(c.S4 + 46u, (ushort)c.V0);
                                    c.A3 = mem.ReadU32(c.SP + 16u);
                                    mem.WriteU32(c.A3 + 128u, c.S4);
                                }
                                // Advances to the next record; the loop ends after the record with
                                // a zero link.
                                c.S4 = mem.ReadU32(c.S4 + 0u);
                            } while (c.S4 != 0u);
                        }
                    }
                    c.V1 = 2149056512u;
                    c.V1 = mem.ReadU32(c.V1 + 2892u);
                    c.V0 = 2u;
                    // Modes other than 2, including mode 0 after its setup, only set the flag bit
                    // at L_801A74DC.
                    if (c.V1 != c.V0)
                    {
                        c.A0 = 4u;
                        goto L_801A74DC;
                    }
                    c.A0 = 4u;
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14408u);
                    c.A1 = 36u;
                    c.RA = 2149216952u;
                    // Mode 2 gets its list through a different dispatched call, with A0=4 and
                    // A1=36; the result is sign-extended the same way.
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.A3 = mem.ReadU32(c.SP + 16u);
                    c.V1 = 4294967295u;
                    // A non-negative result continues to the grid setup at L_801A7418; -1 falls
                    // into the destroy path, with entity+100 stored either way.
                    if (c.V0 != c.V1)
                    {
                        mem.WriteU32(c.A3 + 100u, c.V0);
                        goto L_801A7418;
                    }
                    mem.WriteU32(c.A3 + 100u, c.V0);
                L_801A7404:
                    c.A0 = mem.ReadU32(c.SP + 16u);
                    c.RA = 2149216988u;
                    // Destroys the entity and then goes straight to the epilogue, so the flag bit
                    // at entity+52 is not set on this path.
                    DestroyEntity_rno1(c, m);
                    goto L_801A9F44;
                L_801A7418:
                    c.V1 = 2147942400u;
                    // A signed halfword from 2147942400+12430 is the basis for the grid's x
                    // origin.
                    c.V1 = (uint)(short)mem.ReadU16(c.V1 + 12430u);
                    c.V0 = 4096u;
                    c.At = 2149253120u;
                    // Fills two five-halfword tables at 2149253120+29652 and +29664 with values
                    // that step down by about 819 from 4096. The second table holds the same
                    // values rotated two places (2457, 1638, 819, 4096, 3276). The mode-2 update
                    // adds 16 to every entry on each call.
                    mem.WriteU16(c.At + 29652u, (ushort)c.V0);
                    c.At = 2149253120u;
                    mem.WriteU16(c.At + 29670u, (ushort)c.V0);
                    c.V0 = 3276u;
                    c.At = 2149253120u;
                    mem.WriteU16(c.At + 29654u, (ushort)c.V0);
                    c.At = 2149253120u;
                    mem.WriteU16(c.At + 29672u, (ushort)c.V0);
                    c.V0 = 2457u;
                    c.At = 2149253120u;
                    mem.WriteU16(c.At + 29656u, (ushort)c.V0);
                    c.At = 2149253120u;
                    mem.WriteU16(c.At + 29664u, (ushort)c.V0);
                    c.V0 = 1638u;
                    c.At = 2149253120u;
                    mem.WriteU16(c.At + 29658u, (ushort)c.V0);
                    c.At = 2149253120u;
                    mem.WriteU16(c.At + 29666u, (ushort)c.V0);
                    c.V0 = 819u;
                    c.At = 2149253120u;
                    mem.WriteU16(c.At + 29660u, (ushort)c.V0);
                    c.At = 2149253120u;
                    mem.WriteU16(c.At + 29668u, (ushort)c.V0);
                    // Computes -(5*v)/4 rounded toward zero; adding 3 before the arithmetic shift
                    // corrects the rounding for negative values. For v=10: -50, then -47>>2 = -12.
                    c.V0 = c.V1 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = 0u - c.V0;
                    if ((int)c.V0 >= 0)
                    {
                        c.S5 = 0u;
                    }
                    else
                    {
                        c.S5 = 0u;
                        c.V0 = c.V0 + 3u;
                    }
                    c.V0 = (uint)((int)c.V0 >> 2);
                    // Adds 144 until the 16-bit value is no longer below -144, leaving the x
                    // origin in A1. For example, -250 becomes -106, and a value already at or
                    // above -144 is unchanged.
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.A1 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < -144 ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.V0 = c.A1 + 144u;
                    }
                    c.V0 = c.A1 + 144u;
                    c.V1 = 2147942400u;
                    // The y origin is derived the same way from the halfword at +12434, but wraps
                    // in steps of 330, and ends in A0.
                    c.V1 = (uint)(short)mem.ReadU16(c.V1 + 12434u);
                    c.V0 = c.V1 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = 0u - c.V0;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = c.V0 + 3u;
                    }
                    c.V0 = (uint)((int)c.V0 >> 2);
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.A0 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < -330 ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.V0 = c.A0 + 330u;
                    }
                    c.V0 = c.A0 + 330u;
                    c.A3 = mem.ReadU32(c.SP + 16u);
                    c.V0 = mem.ReadU32(c.A3 + 100u);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V0 = 2148007936u;
                    c.V0 = c.V0 + 28652u;
                    // Reloads the list head from entity+100 using the same index*52 address
                    // arithmetic as before.
                    c.S4 = c.V1 + c.V0;
                    if (c.S4 == 0u)
                    {
                        // A zero address jumps past the flag reload to L_801A74E0; A3 already
                        // holds the entity pointer there.
                        goto L_801A74E0;
                    }
                    // FP = 1717960704|26215 is a multiplier for dividing by 5. S7 and S6 are the
                    // grid origins minus 8.
                    c.FP = 1717960704u;
                    c.FP = c.FP | 26215u;
                    c.S7 = c.A1 - 8u;
                    c.S6 = c.A0 - 8u;
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        // S3 = counter>>2 is the row, since four records share a row. HI>>1 minus
                        // the sign bit gives S3/5 truncated, so S1 becomes (S3 mod 5)*2. For S3=7:
                        // HI=2, 2>>1=1, 7-5=2, so the offset is 4.
                        c.S3 = (uint)((int)c.S5 >> 2);
                        var v5 = (long)(int)c.S3 * (long)(int)c.FP;
                        c.LO = (uint)(v5);
                        c.HI = (uint)((ulong)(v5) >> 32);
                        c.V1 = (uint)((int)c.S5 >> 31);
                        c.A3 = 2149253120u;
                        c.A3 = c.A3 + 29652u;
                        c.V0 = c.HI;
                        c.V0 = (uint)((int)c.V0 >> 1);
                        c.V0 = c.V0 - c.V1;
                        c.S1 = c.V0 << 2;
                        c.S1 = c.S1 + c.V0;
                        c.S1 = c.S3 - c.S1;
                        c.S1 = c.S1 << 1;
                        c.V0 = c.S1 + c.A3;
                        c.A0 = (uint)(short)mem.ReadU16(c.V0 + 0u);
                        // The next row's table index, (S3+1) mod 5, is found the same way, so
                        // consecutive rows read neighbouring entries that wrap after five.
                        c.S0 = c.S3 + 1u;
                        c.RA = 2149217356u;
                        SoTN_main.rsin(c, m);
                        var v6 = (long)(int)c.S0 * (long)(int)c.FP;
                        c.LO = (uint)(v6);
                        c.HI = (uint)((ulong)(v6) >> 32);
                        c.V1 = (uint)((int)c.S0 >> 31);
                        c.A3 = 2149253120u;
                        c.A3 = c.A3 + 29652u;
                        // Top x = (rsin(first table[row]) >> 9) + S7; bottom x uses the next entry
                        // and is computed by the following call.
                        c.S2 = (uint)((int)c.V0 >> 9);
                        c.A0 = c.HI;
                        c.A0 = (uint)((int)c.A0 >> 1);
                        c.A0 = c.A0 - c.V1;
                        c.V1 = c.A0 << 2;
                        c.V1 = c.V1 + c.A0;
                        c.S0 = c.S0 - c.V1;
                        c.S0 = c.S0 << 1;
                        c.V1 = c.S0 + c.A3;
                        c.A0 = (uint)(short)mem.ReadU16(c.V1 + 0u);
                        c.S2 = c.S2 + c.S7;
                        c.RA = 2149217420u;
                        SoTN_main.rsin(c, m);
                        c.A3 = 2149253120u;
                        c.A3 = c.A3 + 29664u;
                        c.S1 = c.S1 + c.A3;
                        c.A0 = (uint)(short)mem.ReadU16(c.S1 + 0u);
                        c.S1 = (uint)((int)c.V0 >> 9);
                        c.S1 = c.S1 + c.S7;
                        c.RA = 2149217448u;
                        SoTN_main.rcos(c, m);
                        c.A3 = 2149253120u;
                        c.A3 = c.A3 + 29664u;
                        c.S0 = c.S0 + c.A3;
                        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 0u);
                        // Top y = (rcos(second table[row]) >> 10) + S6, and bottom y uses the next
                        // entry; both later get S3*66 added.
                        c.S0 = (uint)((int)c.V0 >> 10);
                        c.S0 = c.S0 + c.S6;
                        c.RA = 2149217476u;
                        SoTN_main.rcos(c, m);
                        // Rows are 66 apart, and bottom y gets an extra 66. The next row's top
                        // then equals this row's bottom exactly, in both x and y, so adjacent rows
                        // share an edge.
                        c.A0 = c.S3 << 5;
                        c.A0 = c.A0 + c.S3;
                        c.A0 = c.A0 << 1;
                        c.S0 = c.S0 + c.A0;
                        c.V0 = (uint)((int)c.V0 >> 10);
                        c.V0 = c.V0 + c.S6;
                        c.V0 = c.V0 + 66u;
                        c.A0 = c.A0 + c.V0;
                        // Column = counter & 3; its x offset is column*144 via ((c<<3)+c)<<4.
                        // Record 6 is row 1, column 2: it is offset by 288 in x and 66 in y.
                        c.V1 = c.S5 & 3u;
                        c.V0 = c.V1 << 3;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.S2 = c.S2 + c.V0;
                        c.S1 = c.S1 + c.V0;
                        c.V0 = 126u;
                        // Fixed bytes and halfwords: +12/+36 = 126, +13/+25 = 120, +24/+48 = 2,
                        // +37/+49 = 57, +26 = 15, +14 = 64, +38 = 224 and +50 = 17. The per-call
                        // rebuild leaves all of these as set here.
                        mem.WriteU8(c.S4 + 36u, (byte)c.V0);
                        mem.WriteU8(c.S4 + 12u, (byte)c.V0);
                        c.V0 = 120u;
                        mem.WriteU8(c.S4 + 25u, (byte)c.V0);
                        mem.WriteU8(c.S4 + 13u, (byte)c.V0);
                        c.V0 = 2u;
                        mem.WriteU8(c.S4 + 48u, (byte)c.V0);
                        mem.WriteU8(c.S4 + 24u, (byte)c.V0);
                        c.V0 = 57u;
                        mem.WriteU8(c.S4 + 49u, (byte)c.V0);
                        mem.WriteU8(c.S4 + 37u, (byte)c.V0);
                        c.V0 = 15u;
                        mem.WriteU16(c.S4 + 26u, (ushort)c.V0);
                        c.V0 = 64u;
                        mem.WriteU16(c.S4 + 14u, (ushort)c.V0);
                        c.V0 = 224u;
                        mem.WriteU16(c.S4 + 38u, (ushort)c.V0);
                        c.V0 = 17u;
                        // The four position pairs are (+8,+10) = (top x, top y), (+20,+22) = (top
                        // x+144, top y), (+32,+34) = (bottom x, bottom y) and (+44,+46) = (bottom
                        // x+144, bottom y). The +144 is added to the stored halfwords, so it wraps
                        // at 16 bits.
                        mem.WriteU16(c.S4 + 8u, (ushort)c.S2);
                        mem.WriteU16(c.S4 + 50u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S4 + 8u);
                        mem.WriteU16(c.S4 + 32u, (ushort)c.S1);
                        c.V1 = mem.ReadU16(c.S4 + 32u);
                        mem.WriteU16(c.S4 + 10u, (ushort)c.S0);
                        mem.WriteU16(c.S4 + 22u, (ushort)c.S0);
                        mem.WriteU16(c.S4 + 34u, (ushort)c.A0);
                        mem.WriteU16(c.S4 + 46u, (ushort)c.A0);
                        c.V0 = c.V0 + 144u;
                        c.V1 = c.V1 + 144u;
                        mem.WriteU16(c.S4 + 20u, (ushort)c.V0);
                        mem.WriteU16(c.S4 + 44u, (ushort)c.V1);
                        // Stops after the last record; S5 counts records for the row and column
                        // math.
                        c.S4 = mem.ReadU32(c.S4 + 0u);
                        if (c.S4 == 0u)
                        {
                            break;
                        }
                        c.S5 = c.S5 + 1u;
                    }
                    c.S5 = c.S5 + 1u;
                L_801A74DC:
                    c.A3 = mem.ReadU32(c.SP + 16u);
                L_801A74E0:
                    c.V0 = mem.ReadU32(c.A3 + 52u);
                    c.V1 = 8388608u;
                    c.V0 = c.V0 | c.V1;
                    mem.WriteU32(c.A3 + 52u, c.V0);
                }
                // The mode-0 update also runs on the setup call, right after setup, so new records
                // move once on that same call.
                c.V0 = 2149056512u;
                c.V0 = mem.ReadU32(c.V0 + 2892u);
                if (c.V0 == 0u)
                {
                    // Rebuilds the same four step values from the stack slots, using the formulas
                    // from setup.
                    c.A3 = mem.ReadU16(c.SP + 40u);
                    c.V0 = c.A3 << 16;
                    c.A3 = mem.ReadU16(c.SP + 64u);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = c.A3 << 16;
                    c.V1 = (uint)((int)c.V1 >> 16);
                    var v11 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)(v11);
                    c.HI = (uint)((ulong)(v11) >> 32);
                    c.A3 = mem.ReadU16(c.SP + 32u);
                    c.A1 = c.LO;
                    c.V0 = c.A3 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    var v13 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)(v13);
                    c.HI = (uint)((ulong)(v13) >> 32);
                    c.A0 = c.LO;
                    c.A3 = mem.ReadU32(c.SP + 56u);
                    c.V0 = 48u;
                    var v15 = (long)(int)c.A3 * (long)(int)c.V0;
                    c.LO = (uint)(v15);
                    c.HI = (uint)((ulong)(v15) >> 32);
                    c.FP = c.LO;
                    c.A3 = mem.ReadU32(c.SP + 48u);
                    var v17 = (long)(int)c.A3 * (long)(int)c.V0;
                    c.LO = (uint)(v17);
                    c.HI = (uint)((ulong)(v17) >> 32);
                    c.A3 = mem.ReadU32(c.SP + 16u);
                    c.S5 = 0u;
                    c.V1 = mem.ReadU32(c.A3 + 100u);
                    c.S7 = c.A1 >> 4;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936u;
                    c.V1 = c.V1 + 28652u;
                    c.S4 = c.V0 + c.V1;
                    c.V0 = 2147745792u;
                    // The low two bits of the word at 2147745792-14140 pick which quarter of the
                    // records moves this call: with a value of 2, records 2, 6, 10 and so on are
                    // updated. Every other record only gets +50 set to 8.
                    c.V0 = mem.ReadU32(c.V0 - 14140u);
                    c.S6 = c.A0 >> 4;
                    c.V0 = c.V0 & 3u;
                    c.S3 = c.LO;
                    if (c.S4 == 0u)
                    {
                        mem.WriteU32(c.SP + 24u, c.V0);
                    }
                    else
                    {
                        mem.WriteU32(c.SP + 24u, c.V0);
                        c.S2 = 8u;
                        c.S1 = 4u;
                        while (true)
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.A3 = mem.ReadU32(c.SP + 24u);
                            // Masking the counter with 3 keeps it at 0..3 so it can be compared
                            // directly with the selector.
                            c.S5 = c.S5 & 3u;
                            if (c.S5 != c.A3)
                            {
                                mem.WriteU16(c.S4 + 50u, (ushort)c.S2);
                            }
                            else
                            {
                                // Saves the old position into halfwords +42 and +46, then adds the
                                // 32-bit steps: word +28 to word +44 and word +24 to word +40. The
                                // halfwords +46 and +42, which lie inside those updated words, are
                                // then copied back to +10 and +8.
                                c.V0 = mem.ReadU16(c.S4 + 10u);
                                c.A0 = mem.ReadU16(c.S4 + 8u);
                                c.V1 = mem.ReadU32(c.S4 + 28u);
                                mem.WriteU16(c.S4 + 46u, (ushort)c.V0);
                                c.V0 = mem.ReadU32(c.S4 + 44u);
                                mem.WriteU16(c.S4 + 42u, (ushort)c.A0);
                                c.V0 = c.V0 + c.V1;
                                mem.WriteU32(c.S4 + 44u, c.V0);
                                c.V0 = mem.ReadU32(c.S4 + 40u);
                                c.V1 = mem.ReadU32(c.S4 + 24u);
                                c.A0 = mem.ReadU16(c.S4 + 46u);
                                c.V0 = c.V0 + c.V1;
                                mem.WriteU32(c.S4 + 40u, c.V0);
                                c.V0 = mem.ReadU16(c.S4 + 42u);
                                mem.WriteU16(c.S4 + 10u, (ushort)c.A0);
                                c.V1 = (uint)(short)mem.ReadU16(c.S4 + 10u);
                                mem.WriteU16(c.S4 + 50u, (ushort)c.S1);
                                mem.WriteU16(c.S4 + 50u, (ushort)c.S1);
                                // A negative y respawns the record: random x as in setup, y raised
                                // by 288, steps reset to the negated values, and +50 set to 8. For
                                // example, y=-5 becomes 283.
                                if ((int)c.V1 >= 0)
                                {
                                    mem.WriteU16(c.S4 + 8u, (ushort)c.V0);
                                }
                                else
                                {
                                    mem.WriteU16(c.S4 + 8u, (ushort)c.V0);
                                    mem.WriteU16(c.S4 + 50u, (ushort)c.S2);
                                    c.RA = 2149218000u;
                                    SoTN_main.rand(c, m);
                                    c.S0 = c.V0;
                                    c.RA = 2149218008u;
                                    SoTN_main.rand(c, m);
                                    c.S0 = c.S0 & 255u;
                                    c.V0 = c.V0 & 63u;
                                    c.S0 = c.S0 - c.V0;
                                    c.S0 = c.S0 - 16u;
                                    c.V1 = mem.ReadU16(c.S4 + 10u);
                                    c.V0 = 0u - c.S7;
                                    mem.WriteU16(c.S4 + 12u, (ushort)c.V0);
                                    c.V0 = 0u - c.S6;
                                    mem.WriteU16(c.S4 + 14u, (ushort)c.V0);
                                    c.V0 = 0u - c.FP;
                                    mem.WriteU32(c.S4 + 24u, c.V0);
                                    c.V0 = 0u - c.S3;
                                    mem.WriteU16(c.S4 + 8u, (ushort)c.S0);
                                    mem.WriteU32(c.S4 + 28u, c.V0);
                                    c.V1 = c.V1 + 288u;
                                    mem.WriteU16(c.S4 + 10u, (ushort)c.V1);
                                }
                                // The second pair is rebuilt from the current position plus the
                                // halfword steps, as in setup.
                                c.V1 = mem.ReadU16(c.S4 + 12u);
                                c.V0 = mem.ReadU16(c.S4 + 8u);
                                c.A0 = mem.ReadU16(c.S4 + 10u);
                                c.V1 = c.V1 + c.V0;
                                c.V0 = mem.ReadU16(c.S4 + 14u);
                                mem.WriteU16(c.S4 + 20u, (ushort)c.V1);
                                mem.WriteU16(c.S4 + 42u, (ushort)c.V1);
                                c.V0 = c.V0 + c.A0;
                                mem.WriteU16(c.S4 + 22u, (ushort)c.V0);
                                mem.WriteU16(c.S4 + 46u, (ushort)c.V0);
                            }
                            c.S4 = mem.ReadU32(c.S4 + 0u);
                            if (c.S4 == 0u)
                            {
                                break;
                            }
                            c.S5 = c.S5 + 1u;
                        }
                        c.S5 = c.S5 + 1u;
                    }
                    // The last record saved at entity+128 has +8, +10, +20, +22 and +50 cleared
                    // after the loop, which overrides any update it got this call. This relies on
                    // entity+128 having been set during mode-0 setup.
                    c.A3 = mem.ReadU32(c.SP + 16u);
                    c.S4 = mem.ReadU32(c.A3 + 128u);
                    mem.WriteU16(c.S4 + 50u, (ushort)(0));
                    mem.WriteU16(c.S4 + 22u, (ushort)(0));
                    mem.WriteU16(c.S4 + 20u, (ushort)(0));
                    mem.WriteU16(c.S4 + 10u, (ushort)(0));
                    mem.WriteU16(c.S4 + 8u, (ushort)(0));
                }
                c.V1 = 2149056512u;
                c.V1 = mem.ReadU32(c.V1 + 2892u);
                c.V0 = 2u;
                // In mode 2, each call advances the grid tables and recomputes every record's
                // positions; it also runs on the setup call.
                if (c.V1 != c.V0)
                {
                    c.S5 = 0u;
                }
                else
                {
                    c.S5 = 0u;
                    c.A0 = 2149253120u;
                    c.A0 = c.A0 + 29664u;
                    c.V1 = 2149253120u;
                    c.V1 = c.V1 + 29652u;
                    // Adds 16 to all five entries of both tables; the halfword writes wrap at 16
                    // bits. The loop stops once S5 reaches 5.
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU16(c.V1 + 0u);
                        c.S5 = c.S5 + 1u;
                        c.V0 = c.V0 + 16u;
                        mem.WriteU16(c.V1 + 0u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.A0 + 0u);
                        c.V1 = c.V1 + 2u;
                        c.V0 = c.V0 + 16u;
                        mem.WriteU16(c.A0 + 0u, (ushort)c.V0);
                        c.V0 = (uint)((int)c.S5 < 5 ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.A0 = c.A0 + 2u;
                    }
                    c.A0 = c.A0 + 2u;
                    // The x and y origins are recomputed exactly as in setup, from the same two
                    // global halfwords.
                    c.V1 = 2147942400u;
                    c.V1 = (uint)(short)mem.ReadU16(c.V1 + 12430u);
                    c.V0 = c.V1 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = 0u - c.V0;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = c.V0 + 3u;
                    }
                    c.V0 = (uint)((int)c.V0 >> 2);
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.A1 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < -144 ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.V0 = c.A1 + 144u;
                    }
                    c.V0 = c.A1 + 144u;
                    c.V1 = 2147942400u;
                    c.V1 = (uint)(short)mem.ReadU16(c.V1 + 12434u);
                    c.V0 = c.V1 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = 0u - c.V0;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = c.V0 + 3u;
                    }
                    c.V0 = (uint)((int)c.V0 >> 2);
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.A0 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < -330 ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.V0 = c.A0 + 330u;
                    }
                    c.V0 = c.A0 + 330u;
                    c.A3 = mem.ReadU32(c.SP + 16u);
                    c.V0 = mem.ReadU32(c.A3 + 100u);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V0 = 2148007936u;
                    c.V0 = c.V0 + 28652u;
                    c.S4 = c.V1 + c.V0;
                    if (c.S4 == 0u)
                    {
                        c.S5 = 0u;
                    }
                    else
                    {
                        c.S5 = 0u;
                        c.FP = 1717960704u;
                        c.FP = c.FP | 26215u;
                        c.S7 = c.A1 - 8u;
                        c.S6 = c.A0 - 8u;
                        while (true)
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            // The same row, column and mod-5 math as in setup. Here the offset
                            // comes from sign-extending the remainder before doubling, which gives
                            // the same value for these small counts.
                            c.S3 = (uint)((int)c.S5 >> 2);
                            var v21 = (long)(int)c.S3 * (long)(int)c.FP;
                            c.LO = (uint)(v21);
                            c.HI = (uint)((ulong)(v21) >> 32);
                            c.V1 = (uint)((int)c.S5 >> 31);
                            c.A3 = 2149253120u;
                            c.A3 = c.A3 + 29652u;
                            c.V0 = c.HI;
                            c.V0 = (uint)((int)c.V0 >> 1);
                            c.V0 = c.V0 - c.V1;
                            c.S0 = c.V0 << 2;
                            c.S0 = c.S0 + c.V0;
                            c.S0 = c.S3 - c.S0;
                            c.S0 = c.S0 << 16;
                            c.S0 = (uint)((int)c.S0 >> 15);
                            c.V0 = c.S0 + c.A3;
                            c.A0 = (uint)(short)mem.ReadU16(c.V0 + 0u);
                            c.RA = 2149218512u;
                            // This pass pairs the calls in a different order: top x from
                            // rsin(first[row]), top y from rcos(second[row]), bottom x from
                            // rsin(first[next]) and bottom y from rcos(second[next]). The results
                            // match the setup layout.
                            SoTN_main.rsin(c, m);
                            c.A3 = 2149253120u;
                            c.A3 = c.A3 + 29664u;
                            c.S0 = c.S0 + c.A3;
                            c.S2 = (uint)((int)c.V0 >> 9);
                            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 0u);
                            c.S2 = c.S2 + c.S7;
                            c.RA = 2149218540u;
                            SoTN_main.rcos(c, m);
                            c.S0 = c.S3 + 1u;
                            var v23 = (long)(int)c.S0 * (long)(int)c.FP;
                            c.LO = (uint)(v23);
                            c.HI = (uint)((ulong)(v23) >> 32);
                            c.V1 = (uint)((int)c.S0 >> 31);
                            c.A3 = 2149253120u;
                            c.A3 = c.A3 + 29652u;
                            c.S1 = (uint)((int)c.V0 >> 10);
                            c.A0 = c.HI;
                            c.A0 = (uint)((int)c.A0 >> 1);
                            c.A0 = c.A0 - c.V1;
                            c.V1 = c.A0 << 2;
                            c.V1 = c.V1 + c.A0;
                            c.S0 = c.S0 - c.V1;
                            c.S0 = c.S0 << 16;
                            c.S0 = (uint)((int)c.S0 >> 15);
                            c.V1 = c.S0 + c.A3;
                            c.A0 = (uint)(short)mem.ReadU16(c.V1 + 0u);
                            c.S1 = c.S1 + c.S6;
                            c.RA = 2149218612u;
                            SoTN_main.rsin(c, m);
                            c.A3 = 2149253120u;
                            c.A3 = c.A3 + 29664u;
                            c.S0 = c.S0 + c.A3;
                            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 0u);
                            c.S0 = (uint)((int)c.V0 >> 9);
                            c.S0 = c.S0 + c.S7;
                            c.RA = 2149218640u;
                            SoTN_main.rcos(c, m);
                            c.A0 = c.S3 << 5;
                            c.A0 = c.A0 + c.S3;
                            c.A0 = c.A0 << 1;
                            c.S1 = c.S1 + c.A0;
                            c.V0 = (uint)((int)c.V0 >> 10);
                            c.V0 = c.V0 + c.S6;
                            c.V0 = c.V0 + 66u;
                            c.A0 = c.A0 + c.V0;
                            c.V1 = c.S5 & 3u;
                            c.V0 = c.V1 << 3;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 4;
                            c.S2 = c.S2 + c.V0;
                            c.S0 = c.S0 + c.V0;
                            // Only the eight position halfwords are rewritten; the attribute bytes
                            // from setup stay as they were.
                            mem.WriteU16(c.S4 + 8u, (ushort)c.S2);
                            c.V0 = mem.ReadU16(c.S4 + 8u);
                            mem.WriteU16(c.S4 + 32u, (ushort)c.S0);
                            c.V1 = mem.ReadU16(c.S4 + 32u);
                            mem.WriteU16(c.S4 + 10u, (ushort)c.S1);
                            mem.WriteU16(c.S4 + 22u, (ushort)c.S1);
                            mem.WriteU16(c.S4 + 34u, (ushort)c.A0);
                            mem.WriteU16(c.S4 + 46u, (ushort)c.A0);
                            c.V0 = c.V0 + 144u;
                            c.V1 = c.V1 + 144u;
                            mem.WriteU16(c.S4 + 20u, (ushort)c.V0);
                            mem.WriteU16(c.S4 + 44u, (ushort)c.V1);
                            c.S4 = mem.ReadU32(c.S4 + 0u);
                            if (c.S4 == 0u)
                            {
                                break;
                            }
                            c.S5 = c.S5 + 1u;
                        }
                        c.S5 = c.S5 + 1u;
                    }
                }
            }
        L_801A9F44:
            c.RA = mem.ReadU32(c.SP + 108u);
            c.FP = mem.ReadU32(c.SP + 104u);
            c.S7 = mem.ReadU32(c.SP + 100u);
            c.S6 = mem.ReadU32(c.SP + 96u);
            c.S5 = mem.ReadU32(c.SP + 92u);
            c.S4 = mem.ReadU32(c.SP + 88u);
            c.S3 = mem.ReadU32(c.SP + 84u);
            c.S2 = mem.ReadU32(c.SP + 80u);
            c.S1 = mem.ReadU32(c.SP + 76u);
            c.S0 = mem.ReadU32(c.SP + 72u);
            c.SP = c.SP + 112u;
        }
    }
}
