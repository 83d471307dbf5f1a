/*
 * Runs entity and sound routines on an emulated MIPS register context. Each method takes arguments
 * in A0–A2, returns in V0, and keeps S0–S3 and RA in a stack frame whose save offsets must match
 * its restore offsets. Four short methods only pop a 160-byte frame they did not push, some after
 * destroying an entity or bumping its +44 halfword. func_801B9BEC drives one entity through a
 * setup step and a per-frame step chosen by its +44 halfword, and destroys it once flag bit 0x100
 * is set. BO0_PlaySfxPositional turns a position into a level and a signed side value, and calls a
 * sound routine only when the level is positive.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using Recompiled;
namespace Recompiled
{
    public static partial class SoTN_bo0
    {
        /// <summary>
        /// Adds one to the halfword at S2+44; the 16-bit store wraps 65535 to 0. It then reloads RA
        /// and S3..S0 from SP+152 down to SP+136 and releases 160 bytes, so SP must already point
        /// at a frame with that layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B9AB4(CpuContext c, IMemory m)
        {
            PSMemory M = (PSMemory)m;
            c.V0 = M.ReadU16(c.S2 + (uint)44);
            c.V0 = c.V0 + (uint)1;
            M.WriteU16(c.S2 + (uint)44, (ushort)c.V0);
            c.RA = M.ReadU32(c.SP + (uint)152);
            c.S3 = M.ReadU32(c.SP + (uint)148);
            c.S2 = M.ReadU32(c.SP + (uint)144);
            c.S1 = M.ReadU32(c.SP + (uint)140);
            c.S0 = M.ReadU32(c.SP + (uint)136);
            c.SP = c.SP + (uint)160;
            return;
        }
        /// <summary>
        /// Destroys the entity at S2, then pops the same 160-byte frame. The restore comes after
        /// the call, so DestroyEntity_bo0 still sees the caller's S2 and SP.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B9BC0(CpuContext c, IMemory m)
        {
            PSMemory M = (PSMemory)m;
            c.A0 = c.S2;
            c.RA = 2149293004;
            DestroyEntity_bo0(c, m);
            c.RA = M.ReadU32(c.SP + (uint)152);
            c.S3 = M.ReadU32(c.SP + (uint)148);
            c.S2 = M.ReadU32(c.SP + (uint)144);
            c.S1 = M.ReadU32(c.SP + (uint)140);
            c.S0 = M.ReadU32(c.SP + (uint)136);
            c.SP = c.SP + (uint)160;
            return;
        }
        /// <summary>
        /// Same as func_801B9BC0, except it passes whatever A0 already holds instead of copying S2
        /// into it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B9BC4(CpuContext c, IMemory m)
        {
            PSMemory M = (PSMemory)m;
            c.RA = 2149293004;
            DestroyEntity_bo0(c, m);
            c.RA = M.ReadU32(c.SP + (uint)152);
            c.S3 = M.ReadU32(c.SP + (uint)148);
            c.S2 = M.ReadU32(c.SP + (uint)144);
            c.S1 = M.ReadU32(c.SP + (uint)140);
            c.S0 = M.ReadU32(c.SP + (uint)136);
            c.SP = c.SP + (uint)160;
            return;
        }
        /// <summary>
        /// Only restores RA and S0–S3 from the 160-byte frame and releases it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B9BCC(CpuContext c, IMemory m)
        {
            PSMemory M = (PSMemory)m;
            c.RA = M.ReadU32(c.SP + (uint)152);
            c.S3 = M.ReadU32(c.SP + (uint)148);
            c.S2 = M.ReadU32(c.SP + (uint)144);
            c.S1 = M.ReadU32(c.SP + (uint)140);
            c.S0 = M.ReadU32(c.SP + (uint)136);
            c.SP = c.SP + (uint)160;
            return;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B9BEC(CpuContext c, IMemory m)
        {
            PSMemory M = (PSMemory)m;
            // Pushes a 40-byte frame. S2 takes the entity pointer from A0 and keeps it for the
            // whole method, because A0 is reused for every call's arguments.
            c.SP = c.SP - (uint)40;
            M.WriteU32(c.SP + (uint)24, c.S2);
            c.S2 = c.A0;
            M.WriteU32(c.SP + (uint)32, c.RA);
            M.WriteU32(c.SP + (uint)28, c.S3);
            M.WriteU32(c.SP + (uint)20, c.S1);
            M.WriteU32(c.SP + (uint)16, c.S0);
            // Bit 0x100 of the flag word at +52 is set at the end of step 1 when the entity leaves
            // the accepted range; here it selects teardown.
            c.V0 = M.ReadU32(c.S2 + (uint)52);
            c.V0 = c.V0 & (uint)256;
            if (c.V0 != 0)
            {
                c.A0 = 2148007936;
                c.A0 = c.A0 - (uint)10152;
                c.A1 = c.A0 + (uint)6016;
                c.RA = 2149293100;
                // The call's V0 result is kept in S0. A zero result skips both the second call and
                // the clear of the halfword at S0+48.
                Dispatcher.Call(c, m, 2149317988);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 2;
                }
                else
                {
                    c.A0 = 2;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 2149293124;
                    Dispatcher.Call(c, m, 2149312456);
                    M.WriteU16(c.S0 + (uint)48, (ushort)0);
                }
                // Both teardown paths end by destroying the entity.
                c.A0 = c.S2;
                c.RA = 2149293460;
                DestroyEntity_bo0(c, m);
            }
            else
            {
                // The halfword at +44 picks the path: 0 runs setup, 1 runs the per-frame update,
                // and any other value only restores the frame.
                c.V1 = M.ReadU16(c.S2 + (uint)44);
                c.V0 = (uint)(c.V1 == 0 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 1;
                    c.A0 = 2149056512;
                    c.A0 = c.A0 + (uint)1836;
                    c.RA = 2149293180;
                    BO0_InitializeEntity(c, m);
                    c.V0 = 9;
                    M.WriteU16(c.S2 + (uint)84, (ushort)c.V0);
                    c.V0 = 1;
                    M.WriteU16(c.S2 + (uint)86, (ushort)c.V0);
                    c.V0 = 5;
                    M.WriteU8(c.S2 + (uint)70, (byte)c.V0);
                    M.WriteU8(c.S2 + (uint)71, (byte)c.V0);
                    c.V0 = 320;
                    M.WriteU16(c.S2 + (uint)26, (ushort)c.V0);
                    c.V0 = M.ReadU8(c.S2 + (uint)25);
                    // V1 is the object pointer stored at +164. Its halfword at +30, minus 256,
                    // becomes this entity's heading at +30.
                    c.V1 = M.ReadU32(c.S2 + (uint)164);
                    c.V0 = c.V0 | (uint)5;
                    M.WriteU8(c.S2 + (uint)25, (byte)c.V0);
                    c.V0 = M.ReadU16(c.V1 + (uint)30);
                    c.V1 = M.ReadU16(c.S2 + (uint)20);
                    c.S0 = c.V0 - (uint)256;
                    M.WriteU16(c.S2 + (uint)30, (ushort)c.S0);
                    // When +20 is zero the heading is mirrored to 2048 - heading. With rcos/rsin
                    // using 4096 units per turn, this flips the sign of the cosine and keeps the
                    // sine.
                    if (c.V1 == 0)
                    {
                        c.V0 = 2048;
                        c.S3 = c.V0 - c.S0;
                    }
                    else
                    {
                        c.S3 = c.S0;
                    }
                    // Sign-extends the heading to 16 bits before it is used as an angle argument.
                    c.S1 = c.S3 << 16;
                    c.S1 = (uint)((int)c.S1 >> 16);
                    c.A0 = c.S1;
                    c.RA = 2149293284;
                    SoTN_main.rcos(c, m);
                    c.A0 = c.S1;
                    // (v<<4)>>12 adds about cos/256 to X at +2. For a heading of 1024, rcos is 0,
                    // so X does not change.
                    c.V0 = c.V0 << 4;
                    c.V1 = M.ReadU16(c.S2 + (uint)2);
                    c.V0 = (uint)((int)c.V0 >> 12);
                    c.V1 = c.V1 + c.V0;
                    M.WriteU16(c.S2 + (uint)2, (ushort)c.V1);
                    c.RA = 2149293312;
                    SoTN_main.rsin(c, m);
                    c.V0 = c.V0 << 4;
                    // The sine term is negated before it is added to Y at +6. For a heading of
                    // 1024, rsin is 4096, which becomes -16, so Y drops by 16.
                    c.V0 = (uint)0 - c.V0;
                    c.V0 = (uint)((int)c.V0 >> 12);
                    c.V1 = M.ReadU16(c.S2 + (uint)6);
                    // The byte at +173, doubled, indexes a halfword table at 2149056512+4856. The
                    // entry is sign-extended and used as a speed.
                    c.A1 = M.ReadU8(c.S2 + (uint)173);
                    c.V1 = c.V1 + c.V0;
                    c.A1 = c.A1 << 1;
                    M.WriteU16(c.S2 + (uint)6, (ushort)c.V1);
                    c.At = (uint)2149056512;
                    c.At = c.At + c.A1;
                    c.S0 = M.ReadU16(c.At + (uint)4856);
                    c.A0 = c.S1;
                    c.RA = 2149293364;
                    SoTN_main.rcos(c, m);
                    c.S0 = c.S0 << 16;
                    c.S0 = (uint)((int)c.S0 >> 16);
                    // The full 32-bit products go to +8 (speed*cos) and +12 (-speed*sin). For
                    // example, speed 2 at heading 0 stores 8192 and 0.
                    long mul = (long)(int)c.S0 * (long)(int)c.V0;
                    c.LO = (uint)mul;
                    c.HI = (uint)(mul >> 32);
                    c.A0 = c.S1;
                    c.V0 = c.LO;
                    M.WriteU32(c.S2 + (uint)8, c.V0);
                    c.RA = 2149293392;
                    SoTN_main.rsin(c, m);
                    c.S0 = (uint)0 - c.S0;
                    long mul1 = (long)(int)c.S0 * (long)(int)c.V0;
                    c.LO = (uint)mul1;
                    c.HI = (uint)(mul1 >> 32);
                    c.A0 = 4;
                    c.V0 = c.LO;
                    M.WriteU32(c.S2 + (uint)12, c.V0);
                    // Calls a function pointer read from a fixed address with A0=4 and A1=2. The
                    // result is sign-extended to 16 bits, and -1 sends the entity to
                    // DestroyEntity_bo0.
                    c.V0 = (uint)2147745792;
                    c.V0 = M.ReadU32(c.V0 - (uint)14408);
                    c.A1 = 2;
                    c.RA = 2149293432;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.A1 = (uint)((int)c.V0 >> 16);
                    c.V0 = unchecked((uint)-1);
                    if (c.A1 == c.V0)
                    {
                        c.V0 = c.A1 << 1;
                        c.A0 = c.S2;
                        c.RA = 2149293460;
                        DestroyEntity_bo0(c, m);
                    }
                    else
                    {
                        // The shifts compute 52*A1 as ((A1*3)*4 + A1)*4. For A1=3, S1 is the base
                        // plus 156.
                        c.V0 = c.A1 << 1;
                        c.V0 = c.V0 + c.A1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A1;
                        c.V0 = c.V0 << 2;
                        c.V1 = (uint)2148007936;
                        c.V1 = c.V1 + (uint)28652;
                        c.S1 = c.V0 + c.V1;
                        c.A0 = c.S1;
                        c.V0 = M.ReadU32(c.S2 + (uint)52);
                        c.V1 = (uint)8388608;
                        // Stores the index at +100 and the record address at +124, which step 1
                        // reads back. It also sets bit 0x800000 in the flag word.
                        M.WriteU32(c.S2 + (uint)100, c.A1);
                        M.WriteU32(c.S2 + (uint)124, c.S1);
                        c.V0 = c.V0 | c.V1;
                        M.WriteU32(c.S2 + (uint)52, c.V0);
                        c.RA = 2149293528;
                        // After BO0_UnkPolyFunc2, the word at S1 is read as a pointer to a second
                        // record. That pointer is re-read before each later write through it.
                        BO0_UnkPolyFunc2(c, m);
                        c.V1 = M.ReadU32(c.S1);
                        c.V0 = 26;
                        M.WriteU16(c.S1 + (uint)26, (ushort)c.V0);
                        c.V0 = 365;
                        M.WriteU16(c.S1 + (uint)14, (ushort)c.V0);
                        c.V0 = 224;
                        M.WriteU8(c.S1 + (uint)24, (byte)c.V0);
                        M.WriteU8(c.S1 + (uint)12, (byte)c.V0);
                        // The byte pairs +48/+36, +49/+25 and +37/+13 are seeded here. In step 1,
                        // +49/+25 count up from 144 and +37/+13 count up from 128.
                        c.V0 = 192;
                        M.WriteU8(c.S1 + (uint)48, (byte)c.V0);
                        M.WriteU8(c.S1 + (uint)36, (byte)c.V0);
                        c.V0 = 128;
                        M.WriteU8(c.S1 + (uint)37, (byte)c.V0);
                        M.WriteU8(c.S1 + (uint)13, (byte)c.V0);
                        c.V0 = 144;
                        M.WriteU8(c.S1 + (uint)49, (byte)c.V0);
                        M.WriteU8(c.S1 + (uint)25, (byte)c.V0);
                        c.V0 = 52;
                        M.WriteU16(c.V1 + (uint)28, (ushort)c.V0);
                        c.V1 = M.ReadU32(c.S1);
                        c.V0 = 22;
                        M.WriteU16(c.V1 + (uint)30, (ushort)c.V0);
                        c.V1 = M.ReadU32(c.S1);
                        // The pointed-to record gets the negated mirrored heading at +26.
                        c.V0 = (uint)0 - c.S3;
                        M.WriteU16(c.V1 + (uint)26, (ushort)c.V0);
                        c.V1 = M.ReadU32(c.S1);
                        c.V0 = 96;
                        M.WriteU8(c.V1 + (uint)42, (byte)c.V0);
                        c.V1 = M.ReadU32(c.S1);
                        // Copies the entity's X (+2) and Y (+6) into the pointed-to record at +20
                        // and +10. Step 1 repeats this every update.
                        c.V0 = M.ReadU16(c.S2 + (uint)2);
                        M.WriteU16(c.V1 + (uint)20, (ushort)c.V0);
                        c.V1 = M.ReadU32(c.S1);
                        c.V0 = M.ReadU16(c.S2 + (uint)6);
                        M.WriteU16(c.V1 + (uint)10, (ushort)c.V0);
                        // S1+38 gets the entity's +36 halfword plus one.
                        c.V0 = M.ReadU16(c.S2 + (uint)36);
                        c.V1 = 55;
                        M.WriteU16(c.S1 + (uint)50, (ushort)c.V1);
                        c.V0 = c.V0 + (uint)1;
                        M.WriteU16(c.S1 + (uint)38, (ushort)c.V0);
                        // Calls a second function pointer from a fixed address with A0=1618 and
                        // ignores its result.
                        c.V0 = (uint)2147745792;
                        c.V0 = M.ReadU32(c.V0 - (uint)14372);
                        c.A0 = 1618;
                        c.RA = 2149293712;
                        Dispatcher.Call(c, m, c.V0);
                    }
                }
                else
                {
                    c.V0 = 1;
                    if (c.V1 == c.V0)
                    {
                        c.RA = 2149293728;
                        // Calls func_801BF8A8, then BO0_AnimateEntity with a table at
                        // 2149056512+4836 in A0 and the entity in A1.
                        func_801BF8A8(c, m);
                        c.A0 = 2149056512;
                        c.A0 = c.A0 + (uint)4836;
                        c.A1 = c.S2;
                        c.RA = 2149293744;
                        BO0_AnimateEntity(c, m);
                        // Reloads the record address saved at +124 during setup.
                        c.S1 = M.ReadU32(c.S2 + (uint)124);
                        c.V0 = M.ReadU16(c.S2 + (uint)2);
                        c.V1 = M.ReadU32(c.S1);
                        M.WriteU16(c.V1 + (uint)20, (ushort)c.V0);
                        c.V1 = M.ReadU32(c.S1);
                        c.V0 = M.ReadU16(c.S2 + (uint)6);
                        M.WriteU16(c.V1 + (uint)10, (ushort)c.V0);
                        // Uses the same mirror rule as setup, here applied to the stored +30
                        // heading. It is sign-extended only at the shift below.
                        c.V0 = M.ReadU16(c.S2 + (uint)20);
                        c.V0 = (uint)(c.V0 == 0 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.V0 = 2048;
                            c.V1 = M.ReadU16(c.S2 + (uint)30);
                            c.S3 = c.V0 - c.V1;
                        }
                        else
                        {
                            c.V0 = 2048;
                            c.S3 = M.ReadU16(c.S2 + (uint)30);
                        }
                        c.S0 = c.S3 << 16;
                        c.S0 = (uint)((int)c.S0 >> 16);
                        c.A0 = c.S0;
                        c.RA = 2149293836;
                        SoTN_main.rcos(c, m);
                        c.A0 = c.S0;
                        // V0*3*8 gives 24*cos, and >>12 scales it to 24 units per full cosine.
                        // This is subtracted from the record's X; the sine part then adds
                        // 24*sin/4096 to its Y. The point lands 24 units behind the direction
                        // setup moved in. For heading 1024, X stays the same and Y grows by 24.
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.A1 = M.ReadU32(c.S1);
                        c.V1 = c.V1 << 3;
                        c.V0 = M.ReadU16(c.A1 + (uint)20);
                        c.V1 = (uint)((int)c.V1 >> 12);
                        c.V0 = c.V0 - c.V1;
                        M.WriteU16(c.A1 + (uint)20, (ushort)c.V0);
                        c.RA = 2149293876;
                        SoTN_main.rsin(c, m);
                        c.A0 = c.S1;
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 3;
                        c.A1 = M.ReadU32(c.S1);
                        c.V1 = (uint)0 - c.V1;
                        c.V0 = M.ReadU16(c.A1 + (uint)10);
                        c.V1 = (uint)((int)c.V1 >> 12);
                        c.V0 = c.V0 - c.V1;
                        M.WriteU16(c.A1 + (uint)10, (ushort)c.V0);
                        c.RA = 2149293920;
                        // Calls BO0_UnkPrimHelper with the record address in A0.
                        BO0_UnkPrimHelper(c, m);
                        // Bytes +49 and +37 rise by one per update and are copied into +25 and
                        // +13. When +25 reaches 176 (32 updates after 144), the pairs reset to 144
                        // and 128, so they cycle.
                        c.V1 = M.ReadU8(c.S1 + (uint)49);
                        c.V0 = M.ReadU8(c.S1 + (uint)37);
                        c.V1 = c.V1 + (uint)1;
                        M.WriteU8(c.S1 + (uint)49, (byte)c.V1);
                        M.WriteU8(c.S1 + (uint)25, (byte)c.V1);
                        c.V1 = M.ReadU8(c.S1 + (uint)25);
                        c.V0 = c.V0 + (uint)1;
                        M.WriteU8(c.S1 + (uint)37, (byte)c.V0);
                        M.WriteU8(c.S1 + (uint)13, (byte)c.V0);
                        c.V0 = 176;
                        if (c.V1 != c.V0)
                        {
                            c.V0 = 128;
                        }
                        else
                        {
                            c.V0 = 128;
                            M.WriteU8(c.S1 + (uint)37, (byte)c.V0);
                            M.WriteU8(c.S1 + (uint)13, (byte)c.V0);
                            c.V0 = 144;
                            M.WriteU8(c.S1 + (uint)49, (byte)c.V0);
                            M.WriteU8(c.S1 + (uint)25, (byte)c.V0);
                        }
                        // Clears bytes 4–6 and 28–30 of the record on every update.
                        M.WriteU8(c.S1 + (uint)6, (byte)0);
                        M.WriteU8(c.S1 + (uint)5, (byte)0);
                        M.WriteU8(c.S1 + (uint)4, (byte)0);
                        M.WriteU8(c.S1 + (uint)30, (byte)0);
                        M.WriteU8(c.S1 + (uint)29, (byte)0);
                        M.WriteU8(c.S1 + (uint)28, (byte)0);
                        // Range test: the halfword at a fixed address plus X, minus 48 and masked
                        // to 16 bits, must be below 417, which accepts sums from 48 to 464. Sums
                        // below 48 wrap to large values, so 40 becomes 65528 and fails. The Y test
                        // does the same with 80, accepting sums from 80 to 464.
                        c.V0 = (uint)2147942400;
                        c.V0 = M.ReadU16(c.V0 + (uint)12430);
                        c.V1 = M.ReadU16(c.S2 + (uint)2);
                        c.A0 = (uint)2147942400;
                        c.A0 = M.ReadU16(c.A0 + (uint)12434);
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 - (uint)48;
                        c.V0 = c.V0 & (uint)65535;
                        c.V1 = M.ReadU16(c.S2 + (uint)6);
                        c.V0 = (uint)(c.V0 < 417 ? 1 : 0);
                        c.A0 = c.A0 + c.V1;
                        bool offScreen = true;
                        if (c.V0 != 0)
                        {
                            c.V0 = c.A0 - (uint)80;
                            c.V0 = c.V0 & (uint)65535;
                            c.V0 = (uint)(c.V0 < 385 ? 1 : 0);
                            offScreen = c.V0 == 0;
                        }
                        // Failing either test sets flag bit 0x100, so the next call takes the
                        // teardown branch.
                        if (offScreen)
                        {
                            c.V0 = M.ReadU32(c.S2 + (uint)52);
                            c.V0 = c.V0 | (uint)256;
                            M.WriteU32(c.S2 + (uint)52, c.V0);
                        }
                    }
                }
            }
            // Restores the registers from the same offsets the prologue used, then releases 40
            // bytes.
            c.RA = M.ReadU32(c.SP + (uint)32);
            c.S3 = M.ReadU32(c.SP + (uint)28);
            c.S2 = M.ReadU32(c.SP + (uint)24);
            c.S1 = M.ReadU32(c.SP + (uint)20);
            c.S0 = M.ReadU32(c.SP + (uint)16);
            c.SP = c.SP + (uint)40;
            return;
        }
        /// <summary>
        /// Computes a signed side value and a level from a position, then calls a sound routine
        /// with the caller's A0 only when the level is positive.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO0_PlaySfxPositional(CpuContext c, IMemory m)
        {
            PSMemory M = (PSMemory)m;
            // A pointer is read from a fixed address, and its halfwords at +2 and +6 are
            // sign-extended as X and Y. A1 becomes X-128.
            c.V0 = (uint)2147942400;
            c.V0 = M.ReadU32(c.V0 - (uint)15432);
            c.SP = c.SP - (uint)24;
            M.WriteU32(c.SP + (uint)16, c.RA);
            c.V0 = (uint)(int)(short)M.ReadU16(c.V0 + (uint)2);
            c.A1 = c.V0 - (uint)128;
            if ((int)c.A1 >= 0)
            {
                c.V0 = c.A1;
            }
            else
            {
                c.V0 = c.A1;
                c.V0 = (uint)0 - c.V0;
            }
            // The side value is (|dx|-32)>>5, clamped to 0..8 and given the sign of dx. X=288
            // gives 4; X=50 gives dx=-78, so 46>>5=1 and the result is -1; X=500 gives 10, clamped
            // to 8.
            c.V0 = c.V0 - (uint)32;
            c.V0 = (uint)((int)c.V0 >> 5);
            c.A2 = c.V0;
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V1 < 9 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A2 = 8;
            }
            else if ((int)c.V1 < 0)
            {
                c.A2 = 0;
            }
            if ((int)c.A1 < 0)
            {
                c.A2 = (uint)0 - c.A2;
            }
            if ((int)c.A1 >= 0)
            {
                c.V0 = c.A1;
            }
            else
            {
                c.V0 = c.A1;
                c.V0 = (uint)0 - c.V0;
            }
            c.V1 = (uint)2147942400;
            c.V1 = M.ReadU32(c.V1 - (uint)15432);
            // The distance is |dx|-96, plus |Y-128|-112 only when that second term is positive.
            c.A1 = c.V0 - (uint)96;
            c.V0 = (uint)(int)(short)M.ReadU16(c.V1 + (uint)6);
            c.V0 = c.V0 - (uint)128;
            if ((int)c.V0 < 0)
            {
                c.V0 = (uint)0 - c.V0;
            }
            c.V0 = c.V0 - (uint)112;
            c.V1 = c.A1;
            if ((int)c.V0 > 0)
            {
                c.V1 = c.A1 + c.V0;
            }
            // Takes the low 16 bits as a signed value. A negative value becomes 0; otherwise it is
            // halved.
            c.V0 = c.V1 << 16;
            if ((int)c.V0 >= 0)
            {
                c.V0 = (uint)((int)c.V0 >> 17);
            }
            else
            {
                c.V0 = (uint)((int)c.V0 >> 17);
                c.V1 = 0;
                c.V0 = c.V1 << 16;
                c.V0 = (uint)((int)c.V0 >> 17);
            }
            // The level is 88 minus the halved distance, and zero or less skips the call. X=288,
            // Y=128 gives 64, then 32, so level 56. |dx|=300 gives 204, then 102, so level -14 and
            // nothing is played.
            c.V1 = 88;
            c.A1 = c.V1 - c.V0;
            if ((int)c.A1 <= 0)
            {
                c.A0 = c.A0 << 16;
            }
            else
            {
                // Sign-extends A0 and the side value to 16 bits, then calls a function pointer
                // read from a fixed address with A0, the level in A1 and the side value in A2.
                c.A0 = c.A0 << 16;
                c.A2 = c.A2 << 16;
                c.V0 = (uint)2147745792;
                c.V0 = M.ReadU32(c.V0 - (uint)14248);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A2 = (uint)((int)c.A2 >> 16);
                c.RA = 2149294360;
                Dispatcher.Call(c, m, c.V0);
            }
            c.RA = M.ReadU32(c.SP + (uint)16);
            c.SP = c.SP + (uint)24;
            return;
        }
    }
}
