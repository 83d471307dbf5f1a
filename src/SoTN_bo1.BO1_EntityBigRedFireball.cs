/*
 * Two routines share one CPU context and guest memory. BO1_EntityBigRedFireball updates one entity
 * record. When the halfword at +44 is zero it sets fields, picks a heading and speed, and turns
 * them into two velocity words through rsin and rcos. On every call it may cut those velocities to
 * three quarters, then animates the entity and destroys it when BO1_AnimateEntity returns 0.
 * BO1_UnkRecursivePrimFunc1 splits a four-corner patch into a 3x3 grid by midpoint averaging and
 * recurses on four sub-patches down to depth 1. At that depth each sub-patch with a positive
 * RotTransPers4 result is copied into the next 52-byte record of a linked list.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_bo1
    {
        /// <summary>
        /// Takes the entity record address in A0 and moves it to S1 for the whole call. S1 is saved
        /// in this method's frame, and the method relies on S1 still holding the pointer after each
        /// nested call. Those calls are BO1_InitializeEntity, rsin, rcos, the dispatcher,
        /// BO1_AnimateEntity and DestroyEntity_bo1. All visible effects are writes into the entity
        /// record or whatever those calls change.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO1_EntityBigRedFireball(CpuContext c, IMemory m)
        {
            // Every access below goes through the concrete PSMemory type. If the IMemory passed in
            // is another implementation, this cast throws InvalidCastException before any register
            // or memory is touched.
            var a = (PSMemory) m;

            // Opens a 32-byte frame with S0 at SP+16, S1 at SP+20 and RA at SP+24. The epilogue
            // reads the registers back from those same slots before adding 32 to SP, so the frame
            // size and the slot offsets must always change together.
            c.SP -= 32;
            
            // S1 is stored before it is overwritten because the caller must get its value back at
            // return. From here on S1 is the only copy of the entity pointer, since A0 is reused
            // for call arguments.
            a.WriteU32(c.SP + 20, c.S1);
            // Every field offset used below is relative to this pointer. These are 8, 12, 22, 24,
            // 25, 30, 36, 44, 80, 84, 108, 128, 132 and 133.
            c.S1 = c.A0;
            
            // RA has to be stored because each nested call below assigns c.RA, and the epilogue
            // needs the caller's value back.
            a.WriteU32(c.SP + 24, c.RA);
            // S0 is only changed when the setup block runs, where it carries the speed across the
            // rsin and rcos calls. It is still saved on every call because the epilogue restores
            // it on every call.
            a.WriteU32(c.SP + 16, c.S0);
                                                                                            /* 0784F0 8018E0F0 83A2002C */ c.V0 = a.ReadU16(c.S1 + 44);
            // Setup runs only while the halfword at +44 reads zero; whether it stays zero
            // afterwards depends on BO1_InitializeEntity, which receives a fixed address (base
            // plus 2724) in A0. The writes come after that call, so they override anything it
            // stored: 2 at +84, 33206 at +22, 112 at +108 and 192 at +36. The bytes at +24 and +25
            // are OR-ed with 48 and 12 so their other bits survive, and +24 is read only after the
            // call for the same reason.
            if (c.V0 == 0)
            {
                                                                                            /* 0784F4 8018E0F4 3C048012 */ c.A0 = 2149056512;
                                                                                            /* 0784F8 8018E0F8 2484A94C */ c.A0 = c.A0 + 2724;
                                                                                            /* 0784FC 8018E0FC 3C018013 */ c.RA = 2149232784;
                                                                                            /* 078500 8018E100 0C063798 */ BO1_InitializeEntity(c, m);
                                                                                            /* 078504 8018E104 823B0018 */ c.V1 = a.ReadU8(c.S1 + 24);
                                                                                            /* 078508 8018E108 24020002 */ c.V0 = 2;
                                                                                            /* 07850C 8018E10C A622004C */ a.WriteU16(c.S1 + 84, (ushort)c.V0);
                                                                                            /* 078510 8018E110 24021026 */ c.V0 = 33206;
                                                                                            /* 078514 8018E114 A6220016 */ a.WriteU16(c.S1 + 22, (ushort)c.V0);
                                                                                            /* 078518 8018E118 24020070 */ c.V0 = 112;
                                                                                            /* 07851C 8018E11C A0220079 */ a.WriteU8(c.S1 + 108, (byte)c.V0);
                                                                                            /* 078520 8018E120 240200C0 */ c.V0 = 192;
                                                                                            /* 078524 8018E124 A6220024 */ a.WriteU16(c.S1 + 36, (ushort)c.V0);
                                                                                            /* 078528 8018E128 82220019 */ c.V0 = a.ReadU8(c.S1 + 25);
                                                                                            /* 07852C 8018E12C 37310030 */ c.V1 = c.V1 | 48;
                                                                                            /* 078530 8018E130 A0310018 */ a.WriteU8(c.S1 + 24, (byte)c.V1);
                                                                                            /* 078534 8018E134 8231007C */ c.V1 = a.ReadU8(c.S1 + 132);
                                                                                            /* 078538 8018E138 3442000C */ c.V0 = c.V0 | 12;
                                                                                            /* 07853C 8018E13C A0220019 */ a.WriteU8(c.S1 + 25, (byte)c.V0);
                                                                                            /* 078540 8018E140 24020001 */ c.V0 = 1;
                                                                                            /* 078544 8018E144 1562000C */ if (c.V1 == c.V0)
                {
                                                                                            /* 078548 8018E148 24020002 */ c.V0 = 2;
                }
                else
                {
                                                                                            /* 07854C 8018E14C 24020002 */ c.V0 = 2;
                                                                                            /* 078550 8018E150 16220009 */ if (c.V1 == c.V0)
                    {
                                                                                            /* 078554 8018E154 2C048012 */ c.A0 = 715784192;
                                                                                            /* 078558 8018E158 08063888 */ goto L0;
                    }
                                                                                            /* 078560 8018E160 2C048012 */ c.A0 = 715784192;
                                                                                            /* 078564 8018E164 080638AC */ goto L1;
                }
                                                                                            /* 078568 8018E168 82220085 */ c.V0 = a.ReadU8(c.S1 + 133);
                                                                                            /* 07856C 8018E16C 2C420004 */ c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
                // Reached only when the byte at +132 equals 1; a value of 2 branches to L0, and
                // every other value goes straight to L1. Here, if the byte b at +133 is below 4
                // nothing changes. Otherwise b drops by 3, since adding 253 wraps in the 8-bit
                // store (7 becomes 4). The heading halfword at +128 also drops by 2048, half of
                // the 0..4095 range the mask at L1 keeps. A0 gets 715784192 on every path into L1,
                // because L1 completes the multiplier by OR-ing in 43691.
                if (c.V0 != 0)
                {
                                                                                            /* 078570 8018E170 2C048012 */ c.A0 = 715784192;
                                                                                            /* 078574 8018E174 080638AC */ goto L1;
                }
                                                                                            /* 078578 8018E178 2C048012 */ c.A0 = 715784192;
                                                                                            /* 07857C 8018E17C 82220085 */ c.V0 = a.ReadU8(c.S1 + 133);
                                                                                            /* 078580 8018E180 862B0080 */ c.V1 = a.ReadU16(c.S1 + 128);
                                                                                            /* 078584 8018E184 2442F7FD */ c.V0 = c.V0 + 253;
                                                                                            /* 078588 8018E188 2471F800 */ c.V1 = c.V1 - 2048;
                                                                                            /* 07858C 8018E18C A0220085 */ a.WriteU8(c.S1 + 133, (byte)c.V0);
                                                                                            /* 078590 8018E190 A6310080 */ a.WriteU16(c.S1 + 128, (ushort)c.V1);
                                                                                            /* 078594 8018E194 080638AC */ goto L1;
                                                                                        // Path for byte +132 equal to 2: the heading at +128
                                                                                        // is advanced by 192 times the byte at +133, built
                                                                                        // as (b<<1)+b and then shifted left by 6. For b = 2
                                                                                        // that adds 384. The sum is stored as 16 bits, and
                                                                                        // any part above 4095 is cut off by the mask at L1.
                                                                                        L0: ;
                                                                                            /* 078598 8018E198 82220085 */ c.V0 = a.ReadU8(c.S1 + 133);
                                                                                            /* 07859C 8018E19C 00021040 */ c.V1 = c.V0 << 1;
                                                                                            /* 0785A0 8018E1A0 00411021 */ c.V1 = c.V1 + c.V0;
                                                                                            /* 0785A4 8018E1A4 86220080 */ c.V0 = a.ReadU16(c.S1 + 128);
                                                                                            /* 0785A8 8018E1A8 00111980 */ c.V1 = c.V1 << 6;
                                                                                            /* 0785AC 8018E1AC 00431021 */ c.V0 = c.V0 + c.V1;
                                                                                            /* 0785B0 8018E1B0 A6220080 */ a.WriteU16(c.S1 + 128, (ushort)c.V0);
                                                                                        // Shared by all three cases. With b the byte at
                                                                                        // +133, V1 = ((b<<2)+b)<<6 = 320b. Its signed 64-bit
                                                                                        // product with A0 (715827883 after the OR) leaves a
                                                                                        // high word in HI, and S0 = (HI >> 2) minus the sign
                                                                                        // bit of V1. For b = 3: V1 = 960, HI = 160, S0 = 40,
                                                                                        // which is 320b/24 truncated. The heading is masked
                                                                                        // to 0..4095 and written to both +128 and +30, so
                                                                                        // 5000 becomes 904.
                                                                                        L1: ;
                                                                                            /* 0785B4 8018E1B4 82220085 */ c.V0 = a.ReadU8(c.S1 + 133);
                                                                                            /* 0785B8 8018E1B8 348CAAAB */ c.A0 = c.A0 | 43691;
                                                                                            /* 0785BC 8018E1BC 00021080 */ c.V1 = c.V0 << 2;
                                                                                            /* 0785C0 8018E1C0 00431021 */ c.V1 = c.V1 + c.V0;
                                                                                            /* 0785C4 8018E1C4 00111980 */ c.V1 = c.V1 << 6;
                                                                                            /* 0785C8 8018E1C8 00440018 */ { long multTmp = (long)(int)c.V1 * (long)(int)c.A0; c.LO = (uint)multTmp; c.HI = (uint)(multTmp >> 32); }
                                                                                            /* 0785CC 8018E1CC 86220080 */ c.V0 = a.ReadU16(c.S1 + 128);
                                                                                            /* 0785D0 8018E1D0 3042FFFF */ c.V0 = c.V0 & 4095;
                                                                                            /* 0785D4 8018E1D4 A6220080 */ a.WriteU16(c.S1 + 128, (ushort)c.V0);
                                                                                            /* 0785D8 8018E1D8 862C0080 */ c.A0 = (uint)(short)a.ReadU16(c.S1 + 128);
                                                                                            /* 0785DC 8018E1DC 000D19C3 */ c.V1 = (uint)((int)c.V1 >> 31);
                                                                                            /* 0785E0 8018E1E0 A6220022 */ a.WriteU16(c.S1 + 30, (ushort)c.V0);
                                                                                            /* 0785E4 8018E1E4 0012C083 */ c.S0 = c.HI;
                                                                                            /* 0785E8 8018E1E8 00128883 */ c.S0 = (uint)((int)c.S0 >> 2);
                                                                                            /* 0785EC 8018E1EC 02118023 */ c.S0 = c.S0 - c.V1;
                                                                                            /* 0785F0 8018E1F0 3C018013 */ c.RA = 2149233020;
                                                                                            /* 0785F4 8018E1F4 0C060D5B */ SoTN_main.rsin(c, m);
                                                                                            /* 0785F8 8018E1F8 02020018 */ { long multTmp = (long)(int)c.S0 * (long)(int)c.V0; c.LO = (uint)multTmp; c.HI = (uint)(multTmp >> 32); }
                                                                                            /* 0785FC 8018E1FC 862C0080 */ c.A0 = (uint)(short)a.ReadU16(c.S1 + 128);
                                                                                            /* 078600 8018E200 00001012 */ c.V0 = c.LO;
                                                                                            /* 078604 8018E204 A2220034 */ a.WriteU32(c.S1 + 8, c.V0);
                                                                                            /* 078608 8018E208 3C018013 */ c.RA = 2149233040;
                                                                                            /* 07860C 8018E20C 0C060D3E */ SoTN_main.rcos(c, m);
                                                                                            /* 078610 8018E210 02020018 */ { long multTmp = (long)(int)c.S0 * (long)(int)c.V0; c.LO = (uint)multTmp; c.HI = (uint)(multTmp >> 32); }
                                                                                            /* 078614 8018E214 00001012 */ c.V0 = c.LO;
                                                                                            /* 078618 8018E218 00021023 */ c.V0 = 0 - c.V0;
                                                                                            /* 07861C 8018E21C A2220038 */ a.WriteU32(c.S1 + 12, c.V0);
            }
                                                                                            /* 078620 8018E220 82220050 */ c.V0 = a.ReadU16(c.S1 + 80);
                                                                                            /* 078624 8018E224 2C42000D */ c.V0 = (uint)(c.V0 < 13 ? 1 : 0);
            // When setup ran, it left speed times rsin(heading) at +8 and the negated speed times
            // rcos(heading) at +12, both as low 32-bit products. Whenever the halfword at +80 is
            // 13 or more, each word is cut to three quarters with rounding toward zero. Negative
            // values get 3 added before the arithmetic shift right by 2, then the quarter is
            // tripled as (q<<1)+q. So 10 gives 6 and -10 gives -6. This runs on every qualifying
            // call, so repeated calls keep shrinking both velocities.
            if (c.V0 == 0)
            {
                                                                                            /* 078628 8018E228 8C230034 */ c.V1 = a.ReadU32(c.S1 + 8);
                                                                                            /* 07862C 8018E22C 04600002 */  if ((int)c.V1 < 0)
                {
                    /* 078630 8018E230 24210003 */ c.V1 = c.V1 + 3;
                }
                                                                                            /* 078634 8018E234 00031883 */ c.V1 = (uint)((int)c.V1 >> 2);
                                                                                            /* 078638 8018E238 00031040 */ c.V0 = c.V1 << 1;
                                                                                            /* 07863C 8018E23C 8C2C0038 */ c.A0 = a.ReadU32(c.S1 + 12);
                                                                                            /* 078640 8018E240 00431021 */ c.V0 = c.V0 + c.V1;
                /* 078644 8018E244 04800003 */  if ((int)c.A0 >= 0)
                {
                                                                                            /* 078648 8018E248 A2220034 */ a.WriteU32(c.S1 + 8, c.V0);
                }
                else
                {
                                                                                            /* 07864C 8018E24C A2220034 */ a.WriteU32(c.S1 + 8, c.V0);
                                                                                            /* 078650 8018E250 24810003 */ c.A0 = c.A0 + 3;
                }
                                                                                            /* 078654 8018E254 000C1883 */ c.V1 = (uint)((int)c.A0 >> 2);
                                                                                            /* 078658 8018E258 00031040 */ c.V0 = c.V1 << 1;
                                                                                            /* 07865C 8018E25C 00431021 */ c.V0 = c.V0 + c.V1;
                                                                                            /* 078660 8018E260 A2220038 */ a.WriteU32(c.S1 + 12, c.V0);
            }
                                                                                            /* 078664 8018E264 3C018013 */ c.RA = 2149233148;
                                                                                            /* 078668 8018E268 0C060AAC */ ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149223788);
                                                                                            /* 07866C 8018E26C 3C048012 */ c.A0 = 2149056512;
                                                                                            /* 078670 8018E270 2484B5D8 */ c.A0 = c.A0 + 6480;
                                                                                            /* 078674 8018E274 02202821 */ c.A1 = c.S1;
                                                                                            /* 078678 8018E278 3C018013 */ c.RA = 2149233164;
                                                                                            /* 07867C 8018E27C 0C063990 */ BO1_AnimateEntity(c, m);
                                                                                            /* 078680 8018E280 5440000D */ if (c.V0 == 0)
            {
                                                                                            /* 078684 8018E284 02202021 */ c.A0 = c.S1;
                                                                                            /* 078688 8018E288 3C018013 */ c.RA = 2149233180;
                                                                                            /* 07868C 8018E28C 0C0637A8 */ DestroyEntity_bo1(c, m);
            }
                                                                                            /* 078690 8018E290 8FBF0018 */ c.RA = a.ReadU32(c.SP + 24);
                                                                                            /* 078694 8018E294 8FB10014 */ c.S1 = a.ReadU32(c.SP + 20);
                                                                                            /* 078698 8018E298 8FB00010 */ c.S0 = a.ReadU32(c.SP + 16);
                                                                                            /* 07869C 8018E29C 03E00008 */ c.SP = c.SP + 32;
            // Before the epilogue, the dispatcher call goes to a fixed guest address with the
            // argument registers as they stand. BO1_AnimateEntity then gets a fixed address (base
            // plus 6480) in A0 and the entity in A1. Only when it returns 0 in V0 is
            // DestroyEntity_bo1 called with the entity in A0, and the record is not touched again
            // here afterwards. The epilogue then restores RA, S1 and S0 and pops the 32-byte
            // frame.
            return;
        }

        /// <summary>
        /// Takes four 8-byte vertex records through A0 to A3, plus four words from the caller's
        /// stack: a 52-byte source record, a depth, the head of a linked list of 52-byte output
        /// records, and a work area. Returns in V0 the list head still unused, or 0. Each level
        /// uses 144 bytes of work area: a copy of the source record, a 3x3 grid of 8-byte vertices
        /// at +52, and a 3x3 grid of byte pairs at +124. The child's work area starts at +144, so
        /// depth d uses 144 times d bytes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO1_UnkRecursivePrimFunc1(CpuContext c, IMemory m)
        {
            // The IMemory passed in must be a PSMemory. Any other implementation makes this cast
            // throw InvalidCastException before any register or memory changes.
            var a = (PSMemory) m;

            // Opens a 128-byte frame. SP+16..36 hold outgoing stack arguments, and SP+40 and SP+44
            // are locals whose addresses are passed on. SP+48 is the quadrant counter and SP+56
            // the end address for the leaf copy. SP+64..80 keep temporaries across calls, and
            // SP+88..124 hold the saved S0 to S7, FP and RA.
            c.SP -= 128;
            
            // T0 keeps the first vertex pointer because A0 is reused later. A2 and A3, the third
            // and fourth vertex pointers, are read directly in the corner copy before they are
            // overwritten.
            c.T0 = c.A0;
            
            // The caller's stack arguments sit right above this frame, so its SP+16, +20, +24 and
            // +28 are read here as SP+144, +148, +152 and +156. SP+152 is the list head. A zero
            // head ends the call at once with V0 = 0, and nothing is written except the saved
            // registers.
            c.T3 = a.ReadU32(c.SP + 152);
            // T4 is this level's work area. The recursive call passes its own T4 as the child's
            // work area, and by then T4 has moved 144 bytes further on.
            c.T4 = a.ReadU32(c.SP + 156);
            // T5 is the 52-byte source record from the caller's SP+144. Its byte pairs at offsets
            // 12, 24, 36 and 48 seed the corners of the byte-pair grid, and the whole record is
            // copied into the start of the work area.
            c.T5 = a.ReadU32(c.SP + 144);
            // T1 holds the second vertex pointer, for the same reason T0 holds the first.
            c.T1 = c.A1;
            // RA is saved because both RotTransPers4 and the recursive call overwrite it.
            a.WriteU32(c.SP + 124, c.RA);
            
            // FP holds the third quadrant vertex address across RotTransPers4, so it can become
            // the child's A2 in the recursive step.
            a.WriteU32(c.SP + 120, c.FP);
            // S7 carries the fourth quadrant vertex address from before RotTransPers4 to the
            // recursive call, where it becomes the child's A3.
            a.WriteU32(c.SP + 116, c.S7);
            // S6 holds the byte-pair grid base (work+124) for the whole quadrant loop. Entry i of
            // that grid is at S6 plus 2i.
            a.WriteU32(c.SP + 112, c.S6);
            // S5 holds the vertex grid base (work+52). Each quadrant vertex address is S5 plus 8
            // times a table index.
            a.WriteU32(c.SP + 108, c.S5);
            // S4 walks the 16-entry index table, reading four signed halfwords per quadrant. It
            // survives the recursive call because the child restores it on exit.
            a.WriteU32(c.SP + 104, c.S4);
            // S3 holds the fourth index. It is used first as a grid index for the vertex address,
            // and after RotTransPers4 it becomes the byte-pair address S6 plus 2 times the index.
            a.WriteU32(c.SP + 100, c.S3);
            // S2 does the same for the third index, and S0 and S1 do so for the first and second.
            a.WriteU32(c.SP + 96, c.S2);
            // S0's slot at SP+88 is written in both branches of the list-head test that follows. A
            // zero head jumps to L1. Otherwise T2 keeps the work area base, S5 becomes work+52 and
            // S6 becomes work+124. Each vertex is copied as 8 bytes through left/right word pairs,
            // which accept unaligned source addresses. The copies land in grid entries 0, 2, 6 and
            // 8, at byte offsets 0, 16, 48 and 64.
            a.WriteU32(c.SP + 92, c.S1);
                                                                                            /* 08F2EC 8019F6EC 11600056 */ if (c.T3 == 0)
            {
                                                                                            /* 08F2F0 8019F6F0 AFB00058 */ a.WriteU32(c.SP + 88, c.S0);
                                                                                            /* 08F2F4 8019F6F4 080C93EC */ goto L1;
            }
                                                                                            /* 08F2F8 8019F6F8 AFB00058 */ a.WriteU32(c.SP + 88, c.S0);
                                                                                            /* 08F2FC 8019F6FC 01803021 */ c.T2 = c.T4;
                                                                                            /* 08F300 8019F700 258C0034 */ c.T4 = c.T4 + 52;
                                                                                            /* 08F304 8019F704 01803821 */ c.S5 = c.T4;
                                                                                            /* 08F308 8019F708 258C0048 */ c.T4 = c.T4 + 72;
                                                                                            /* 08F30C 8019F70C 8E02FFFC */ c.V0 = a.ReadWordLeft(c.V0, c.T0 + 3);
                                                                                            /* 08F310 8019F710 8E020000 */ c.V0 = a.ReadWordRight(c.V0, c.T0);
                                                                                            /* 08F314 8019F714 8E23FFFC */ c.V1 = a.ReadWordLeft(c.V1, c.T0 + 7);
                                                                                            /* 08F318 8019F718 8E230000 */ c.V1 = a.ReadWordRight(c.V1, c.T0 + 4);
                                                                                            /* 08F31C 8019F71C AEA2FFFC */ a.WriteWordLeft(c.S5 + 3, c.V0);
                                                                                            /* 08F320 8019F720 AEA20000 */ a.WriteWordRight(c.S5, c.V0);
                                                                                            /* 08F324 8019F724 AEA3FFFC */ a.WriteWordLeft(c.S5 + 7, c.V1);
                                                                                            /* 08F328 8019F728 AEA30000 */ a.WriteWordRight(c.S5 + 4, c.V1);
                                                                                            /* 08F32C 8019F72C 8E02FFFC */ c.V0 = a.ReadWordLeft(c.V0, c.T1 + 3);
                                                                                            /* 08F330 8019F730 8E020000 */ c.V0 = a.ReadWordRight(c.V0, c.T1);
                                                                                            /* 08F334 8019F734 8E23FFFC */ c.V1 = a.ReadWordLeft(c.V1, c.T1 + 7);
                                                                                            /* 08F338 8019F738 8E230000 */ c.V1 = a.ReadWordRight(c.V1, c.T1 + 4);
                                                                                            /* 08F33C 8019F73C AEA2FFFC */ a.WriteWordLeft(c.S5 + 19, c.V0);
                                                                                            /* 08F340 8019F740 AEA20010 */ a.WriteWordRight(c.S5 + 16, c.V0);
                                                                                            /* 08F344 8019F744 AEA3FFFC */ a.WriteWordLeft(c.S5 + 23, c.V1);
                                                                                            /* 08F348 8019F748 AEA30010 */ a.WriteWordRight(c.S5 + 20, c.V1);
                                                                                            /* 08F34C 8019F74C 8E02FFFC */ c.V0 = a.ReadWordLeft(c.V0, c.A2 + 3);
                                                                                            /* 08F350 8019F750 8E020000 */ c.V0 = a.ReadWordRight(c.V0, c.A2);
                                                                                            /* 08F354 8019F754 8E23FFFC */ c.V1 = a.ReadWordLeft(c.V1, c.A2 + 7);
                                                                                            /* 08F358 8019F758 8E230000 */ c.V1 = a.ReadWordRight(c.V1, c.A2 + 4);
                                                                                            /* 08F35C 8019F75C AEA2FFFC */ a.WriteWordLeft(c.S5 + 51, c.V0);
                                                                                            /* 08F360 8019F760 AEA20030 */ a.WriteWordRight(c.S5 + 48, c.V0);
                                                                                            /* 08F364 8019F764 AEA3FFFC */ a.WriteWordLeft(c.S5 + 55, c.V1);
                                                                                            /* 08F368 8019F768 AEA30030 */ a.WriteWordRight(c.S5 + 52, c.V1);
                                                                                            /* 08F36C 8019F76C 8E02FFFC */ c.V0 = a.ReadWordLeft(c.V0, c.A3 + 3);
                                                                                            /* 08F370 8019F770 8E020000 */ c.V0 = a.ReadWordRight(c.V0, c.A3);
                                                                                            /* 08F374 8019F774 8E23FFFC */ c.V1 = a.ReadWordLeft(c.V1, c.A3 + 7);
                                                                                            /* 08F378 8019F778 8E230000 */ c.V1 = a.ReadWordRight(c.V1, c.A3 + 4);
                                                                                            /* 08F37C 8019F77C AEA2FFFC */ a.WriteWordLeft(c.S5 + 67, c.V0);
                                                                                            /* 08F380 8019F780 AEA20040 */ a.WriteWordRight(c.S5 + 64, c.V0);
                                                                                            /* 08F384 8019F784 AEA3FFFC */ a.WriteWordLeft(c.S5 + 71, c.V1);
                                                                                            /* 08F388 8019F788 AEA30040 */ a.WriteWordRight(c.S5 + 68, c.V1);
                                                                                            /* 08F38C 8019F78C 01803021 */ c.S6 = c.T4;
                                                                                            /* 08F390 8019F790 258C0014 */ c.T4 = c.T4 + 20;
                                                                                            /* 08F394 8019F794 01401821 */ c.A3 = c.T2;
                                                                                            /* 08F398 8019F798 01402021 */ c.A2 = c.T5;
                                                                                            /* 08F39C 8019F79C 248C0030 */ c.T0 = c.A2 + 48;
                                                                                            /* 08F3A0 8019F7A0 86A20000 */ c.V0 = (uint)(short)a.ReadU16(c.S5);
                                                                                            /* 08F3A4 8019F7A4 86A30010 */ c.V1 = (uint)(short)a.ReadU16(c.S5 + 16);
                                                                                            /* 08F3A8 8019F7A8 86A40012 */ c.A0 = (uint)(short)a.ReadU16(c.S5 + 18);
                                                                                            /* 08F3AC 8019F7AC 00431021 */ c.V0 = c.V0 + c.V1;
                                                                                            /* 08F3B0 8019F7B0 24420001 */ c.V0 = c.V0 + 1;
                                                                                            /* 08F3B4 8019F7B4 86A30002 */ c.V1 = (uint)(short)a.ReadU16(c.S5 + 2);
                                                                                            /* 08F3B8 8019F7B8 00021043 */ c.V0 = (uint)((int)c.V0 >> 1);
                                                                                            /* 08F3BC 8019F7BC A6A20008 */ a.WriteU16(c.S5 + 8, (ushort)c.V0);
                                                                                            /* 08F3C0 8019F7C0 86A20004 */ c.V0 = (uint)(short)a.ReadU16(c.S5 + 4);
                                                                                            /* 08F3C4 8019F7C4 00641821 */ c.V1 = c.V1 + c.A0;
                                                                                            /* 08F3C8 8019F7C8 24630001 */ c.V1 = c.V1 + 1;
                                                                                            /* 08F3CC 8019F7CC 86A40014 */ c.A0 = (uint)(short)a.ReadU16(c.S5 + 20);
                                                                                            /* 08F3D0 8019F7D0 00031843 */ c.V1 = (uint)((int)c.V1 >> 1);
                                                                                            /* 08F3D4 8019F7D4 A6A3000A */ a.WriteU16(c.S5 + 10, (ushort)c.V1);
                                                                                            /* 08F3D8 8019F7D8 86A30030 */ c.V1 = (uint)(short)a.ReadU16(c.S5 + 48);
                                                                                            /* 08F3DC 8019F7DC 00441021 */ c.V0 = c.V0 + c.A0;
                                                                                            /* 08F3E0 8019F7E0 24420001 */ c.V0 = c.V0 + 1;
                                                                                            /* 08F3E4 8019F7E4 86A40040 */ c.A0 = (uint)(short)a.ReadU16(c.S5 + 64);
                                                                                            /* 08F3E8 8019F7E8 00021043 */ c.V0 = (uint)((int)c.V0 >> 1);
                                                                                            /* 08F3EC 8019F7EC A6A2000C */ a.WriteU16(c.S5 + 12, (ushort)c.V0);
                                                                                            /* 08F3F0 8019F7F0 86A20032 */ c.V0 = (uint)(short)a.ReadU16(c.S5 + 50);
                                                                                            /* 08F3F4 8019F7F4 00641821 */ c.V1 = c.V1 + c.A0;
                                                                                            /* 08F3F8 8019F7F8 24630001 */ c.V1 = c.V1 + 1;
                                                                                            /* 08F3FC 8019F7FC 86A40042 */ c.A0 = (uint)(short)a.ReadU16(c.S5 + 66);
                                                                                            /* 08F400 8019F800 00031843 */ c.V1 = (uint)((int)c.V1 >> 1);
                                                                                            /* 08F404 8019F804 A6A30038 */ a.WriteU16(c.S5 + 56, (ushort)c.V1);
                                                                                            /* 08F408 8019F808 86A30034 */ c.V1 = (uint)(short)a.ReadU16(c.S5 + 52);
                                                                                            /* 08F40C 8019F80C 00441021 */ c.V0 = c.V0 + c.A0;
                                                                                            /* 08F410 8019F810 24420001 */ c.V0 = c.V0 + 1;
                                                                                            /* 08F414 8019F814 86A40044 */ c.A0 = (uint)(short)a.ReadU16(c.S5 + 68);
                                                                                            /* 08F418 8019F818 00021043 */ c.V0 = (uint)((int)c.V0 >> 1);
                                                                                            /* 08F41C 8019F81C A6A2003A */ a.WriteU16(c.S5 + 58, (ushort)c.V0);
                                                                                            /* 08F420 8019F820 86A20000 */ c.V0 = (uint)(short)a.ReadU16(c.S5);
                                                                                            /* 08F424 8019F824 00641821 */ c.V1 = c.V1 + c.A0;
                                                                                            /* 08F428 8019F828 24630001 */ c.V1 = c.V1 + 1;
                                                                                            /* 08F42C 8019F82C 86A40030 */ c.A0 = (uint)(short)a.ReadU16(c.S5 + 48);
                                                                                            /* 08F430 8019F830 00031843 */ c.V1 = (uint)((int)c.V1 >> 1);
                                                                                            /* 08F434 8019F834 A6A3003C */ a.WriteU16(c.S5 + 60, (ushort)c.V1);
                                                                                            /* 08F438 8019F838 86A30002 */ c.V1 = (uint)(short)a.ReadU16(c.S5 + 2);
                                                                                            /* 08F43C 8019F83C 00441021 */ c.V0 = c.V0 + c.A0;
                                                                                            /* 08F440 8019F840 24420001 */ c.V0 = c.V0 + 1;
                                                                                            /* 08F444 8019F844 86A40032 */ c.A0 = (uint)(short)a.ReadU16(c.S5 + 50);
                                                                                            /* 08F448 8019F848 00021043 */ c.V0 = (uint)((int)c.V0 >> 1);
                                                                                            /* 08F44C 8019F84C A6A20018 */ a.WriteU16(c.S5 + 24, (ushort)c.V0);
                                                                                            /* 08F450 8019F850 86A20004 */ c.V0 = (uint)(short)a.ReadU16(c.S5 + 4);
                                                                                            /* 08F454 8019F854 00641821 */ c.V1 = c.V1 + c.A0;
                                                                                            /* 08F458 8019F858 24630001 */ c.V1 = c.V1 + 1;
                                                                                            /* 08F45C 8019F85C 86A40034 */ c.A0 = (uint)(short)a.ReadU16(c.S5 + 52);
                                                                                            /* 08F460 8019F860 00031843 */ c.V1 = (uint)((int)c.V1 >> 1);
                                                                                            /* 08F464 8019F864 A6A3001A */ a.WriteU16(c.S5 + 26, (ushort)c.V1);
                                                                                            /* 08F468 8019F868 00441021 */ c.V0 = c.V0 + c.A0;
                                                                                            /* 08F46C 8019F86C 24420001 */ c.V0 = c.V0 + 1;
                                                                                            /* 08F470 8019F870 00021043 */ c.V0 = (uint)((int)c.V0 >> 1);
                                                                                            /* 08F474 8019F874 A6A2001C */ a.WriteU16(c.S5 + 28, (ushort)c.V0);
                                                                                            /* 08F478 8019F878 86A20010 */ c.V0 = (uint)(short)a.ReadU16(c.S5 + 16);
                                                                                            /* 08F47C 8019F87C 86A30040 */ c.V1 = (uint)(short)a.ReadU16(c.S5 + 64);
                                                                                            /* 08F480 8019F880 86A40042 */ c.A0 = (uint)(short)a.ReadU16(c.S5 + 66);
                                                                                            /* 08F484 8019F884 00431021 */ c.V0 = c.V0 + c.V1;
                                                                                            /* 08F488 8019F888 24420001 */ c.V0 = c.V0 + 1;
                                                                                            /* 08F48C 8019F88C 86A30012 */ c.V1 = (uint)(short)a.ReadU16(c.S5 + 18);
                                                                                            /* 08F490 8019F890 00021043 */ c.V0 = (uint)((int)c.V0 >> 1);
                                                                                            /* 08F494 8019F894 A6A20028 */ a.WriteU16(c.S5 + 40, (ushort)c.V0);
                                                                                            /* 08F498 8019F898 86A20014 */ c.V0 = (uint)(short)a.ReadU16(c.S5 + 20);
                                                                                            /* 08F49C 8019F89C 00641821 */ c.V1 = c.V1 + c.A0;
                                                                                            /* 08F4A0 8019F8A0 24630001 */ c.V1 = c.V1 + 1;
                                                                                            /* 08F4A4 8019F8A4 86A40044 */ c.A0 = (uint)(short)a.ReadU16(c.S5 + 68);
                                                                                            /* 08F4A8 8019F8A8 00031843 */ c.V1 = (uint)((int)c.V1 >> 1);
                                                                                            /* 08F4AC 8019F8AC A6A3002A */ a.WriteU16(c.S5 + 42, (ushort)c.V1);
                                                                                            /* 08F4B0 8019F8B0 86A30018 */ c.V1 = (uint)(short)a.ReadU16(c.S5 + 24);
                                                                                            /* 08F4B4 8019F8B4 00441021 */ c.V0 = c.V0 + c.A0;
                                                                                            /* 08F4B8 8019F8B8 24420001 */ c.V0 = c.V0 + 1;
                                                                                            /* 08F4BC 8019F8BC 86A40028 */ c.A0 = (uint)(short)a.ReadU16(c.S5 + 40);
                                                                                            /* 08F4C0 8019F8C0 00021043 */ c.V0 = (uint)((int)c.V0 >> 1);
                                                                                            /* 08F4C4 8019F8C4 A6A2002C */ a.WriteU16(c.S5 + 44, (ushort)c.V0);
                                                                                            /* 08F4C8 8019F8C8 86A2002A */ c.V0 = (uint)(short)a.ReadU16(c.S5 + 42);
                                                                                            /* 08F4CC 8019F8CC 00641821 */ c.V1 = c.V1 + c.A0;
                                                                                            /* 08F4D0 8019F8D0 24630001 */ c.V1 = c.V1 + 1;
                                                                                            /* 08F4D4 8019F8D4 86A4001A */ c.A0 = (uint)(short)a.ReadU16(c.S5 + 26);
                                                                                            /* 08F4D8 8019F8D8 00031843 */ c.V1 = (uint)((int)c.V1 >> 1);
                                                                                            /* 08F4DC 8019F8DC A6A30020 */ a.WriteU16(c.S5 + 32, (ushort)c.V1);
                                                                                            /* 08F4E0 8019F8E0 86A3002C */ c.V1 = (uint)(short)a.ReadU16(c.S5 + 44);
                                                                                            /* 08F4E4 8019F8E4 00441021 */ c.A0 = c.A0 + c.V0;
                                                                                            /* 08F4E8 8019F8E8 24840001 */ c.A0 = c.A0 + 1;
                                                                                            /* 08F4EC 8019F8EC 86A2001C */ c.V0 = (uint)(short)a.ReadU16(c.S5 + 28);
                                                                                            /* 08F4F0 8019F8F0 00042043 */ c.A0 = (uint)((int)c.A0 >> 1);
                                                                                            /* 08F4F4 8019F8F4 A6A40022 */ a.WriteU16(c.S5 + 34, (ushort)c.A0);
                                                                                            /* 08F4F8 8019F8F8 00431021 */ c.V0 = c.V0 + c.V1;
                                                                                            /* 08F4FC 8019F8FC 24420001 */ c.V0 = c.V0 + 1;
                                                                                            /* 08F500 8019F900 00021043 */ c.V0 = (uint)((int)c.V0 >> 1);
                                                                                            /* 08F504 8019F904 A6A20024 */ a.WriteU16(c.S5 + 36, (ushort)c.V0);
                                                                                            /* 08F508 8019F908 822B000C */ c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 12);
                                                                                            /* 08F50C 8019F90C 822C000D */ c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 13);
                                                                                            /* 08F510 8019F910 A2C20000 */ a.WriteU8(c.S6, (byte)c.V0);
                                                                                            /* 08F514 8019F914 A2C30001 */ a.WriteU8(c.S6 + 1, (byte)c.V1);
                                                                                            /* 08F518 8019F918 822B0018 */ c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 24);
                                                                                            /* 08F51C 8019F91C 822C0019 */ c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 25);
                                                                                            /* 08F520 8019F920 A2C20004 */ a.WriteU8(c.S6 + 4, (byte)c.V0);
                                                                                            /* 08F524 8019F924 A2C30005 */ a.WriteU8(c.S6 + 5, (byte)c.V1);
                                                                                            /* 08F528 8019F928 822B0024 */ c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 36);
                                                                                            /* 08F52C 8019F92C 822C0025 */ c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 37);
                                                                                            /* 08F530 8019F930 A2C20008 */ a.WriteU8(c.S6 + 12, (byte)c.V0);
                                                                                            /* 08F534 8019F934 A2C30009 */ a.WriteU8(c.S6 + 13, (byte)c.V1);
                                                                                            /* 08F538 8019F938 822B0030 */ c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 48);
                                                                                            /* 08F53C 8019F93C 822C0031 */ c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 49);
                                                                                            /* 08F540 8019F940 A2C2000C */ a.WriteU8(c.S6 + 16, (byte)c.V0);
                                                                                            /* 08F544 8019F944 A2C3000D */ a.WriteU8(c.S6 + 17, (byte)c.V1);
                                                                                            /* 08F548 8019F948 82C20000 */ c.V0 = a.ReadU8(c.S6);
                                                                                            /* 08F54C 8019F94C 82C30004 */ c.V1 = a.ReadU8(c.S6 + 4);
                                                                                            /* 08F550 8019F950 82C40005 */ c.A0 = a.ReadU8(c.S6 + 5);
                                                                                            /* 08F554 8019F954 00431021 */ c.V0 = c.V0 + c.V1;
                                                                                            /* 08F558 8019F958 24420001 */ c.V0 = c.V0 + 1;
                                                                                            /* 08F55C 8019F95C 82C30001 */ c.V1 = a.ReadU8(c.S6 + 1);
                                                                                            /* 08F560 8019F960 00021043 */ c.V0 = (uint)((int)c.V0 >> 1);
                                                                                            /* 08F564 8019F964 A2C20002 */ a.WriteU8(c.S6 + 2, (byte)c.V0);
                                                                                            /* 08F568 8019F968 82C2000C */ c.V0 = a.ReadU8(c.S6 + 12);
                                                                                            /* 08F56C 8019F96C 00641821 */ c.V1 = c.V1 + c.A0;
                                                                                            /* 08F570 8019F970 24630001 */ c.V1 = c.V1 + 1;
                                                                                            /* 08F574 8019F974 82C40010 */ c.A0 = a.ReadU8(c.S6 + 16);
                                                                                            /* 08F578 8019F978 00031843 */ c.V1 = (uint)((int)c.V1 >> 1);
                                                                                            /* 08F57C 8019F97C A2C30003 */ a.WriteU8(c.S6 + 3, (byte)c.V1);
                                                                                            /* 08F580 8019F980 00441021 */ c.V0 = c.V0 + c.A0;
                                                                                            /* 08F584 8019F984 24420001 */ c.V0 = c.V0 + 1;
                                                                                            /* 08F588 8019F988 00021043 */ c.V0 = (uint)((int)c.V0 >> 1);
                                                                                            /* 08F58C 8019F98C A2C2000E */ a.WriteU8(c.S6 + 14, (byte)c.V0);
                                                                                            /* 08F590 8019F990 82C2000D */ c.V0 = a.ReadU8(c.S6 + 13);
                                                                                            /* 08F594 8019F994 82C30011 */ c.V1 = a.ReadU8(c.S6 + 17);
                                                                                            /* 08F598 8019F998 82C4000C */ c.A0 = a.ReadU8(c.S6 + 12);
                                                                                            /* 08F59C 8019F99C 00431021 */ c.V0 = c.V0 + c.V1;
                                                                                            /* 08F5A0 8019F9A0 24420001 */ c.V0 = c.V0 + 1;
                                                                                            /* 08F5A4 8019F9A4 82C30000 */ c.V1 = a.ReadU8(c.S6);
                                                                                            /* 08F5A8 8019F9A8 00021043 */ c.V0 = (uint)((int)c.V0 >> 1);
                                                                                            /* 08F5AC 8019F9AC A2C2000F */ a.WriteU8(c.S6 + 15, (byte)c.V0);
                                                                                            /* 08F5B0 8019F9B0 82C20001 */ c.V0 = a.ReadU8(c.S6 + 1);
                                                                                            /* 08F5B4 8019F9B4 00641821 */ c.V1 = c.V1 + c.A0;
                                                                                            /* 08F5B8 8019F9B8 24630001 */ c.V1 = c.V1 + 1;
                                                                                            /* 08F5BC 8019F9BC 82C4000D */ c.A0 = a.ReadU8(c.S6 + 13);
                                                                                            /* 08F5C0 8019F9C0 00031843 */ c.V1 = (uint)((int)c.V1 >> 1);
                                                                                            /* 08F5C4 8019F9C4 A2C30006 */ a.WriteU8(c.S6 + 6, (byte)c.V1);
                                                                                            /* 08F5C8 8019F9C8 82C30004 */ c.V1 = a.ReadU8(c.S6 + 4);
                                                                                            /* 08F5CC 8019F9CC 00441021 */ c.V0 = c.V0 + c.A0;
                                                                                            /* 08F5D0 8019F9D0 24420001 */ c.V0 = c.V0 + 1;
                                                                                            /* 08F5D4 8019F9D4 82C40010 */ c.A0 = a.ReadU8(c.S6 + 16);
                                                                                            /* 08F5D8 8019F9D8 00021043 */ c.V0 = (uint)((int)c.V0 >> 1);
                                                                                            /* 08F5DC 8019F9DC A2C20007 */ a.WriteU8(c.S6 + 7, (byte)c.V0);
                                                                                            /* 08F5E0 8019F9E0 82C20005 */ c.V0 = a.ReadU8(c.S6 + 5);
                                                                                            /* 08F5E4 8019F9E4 00641821 */ c.V1 = c.V1 + c.A0;
                                                                                            /* 08F5E8 8019F9E8 24630001 */ c.V1 = c.V1 + 1;
                                                                                            /* 08F5EC 8019F9EC 82C40011 */ c.A0 = a.ReadU8(c.S6 + 17);
                                                                                            /* 08F5F0 8019F9F0 00031843 */ c.V1 = (uint)((int)c.V1 >> 1);
                                                                                            /* 08F5F4 8019F9F4 A2C3000A */ a.WriteU8(c.S6 + 10, (byte)c.V1);
                                                                                            /* 08F5F8 8019F9F8 82C30006 */ c.V1 = a.ReadU8(c.S6 + 6);
                                                                                            /* 08F5FC 8019F9FC 00441021 */ c.V0 = c.V0 + c.A0;
                                                                                            /* 08F600 8019FA00 24420001 */ c.V0 = c.V0 + 1;
                                                                                            /* 08F604 8019FA04 82C4000A */ c.A0 = a.ReadU8(c.S6 + 10);
                                                                                            /* 08F608 8019FA08 00021043 */ c.V0 = (uint)((int)c.V0 >> 1);
                                                                                            /* 08F60C 8019FA0C A2C2000B */ a.WriteU8(c.S6 + 11, (byte)c.V0);
                                                                                            /* 08F610 8019FA10 82C20007 */ c.V0 = a.ReadU8(c.S6 + 7);
                                                                                            /* 08F614 8019FA14 00641821 */ c.V1 = c.V1 + c.A0;
                                                                                            /* 08F618 8019FA18 24630001 */ c.V1 = c.V1 + 1;
                                                                                            /* 08F61C 8019FA1C 82C4000B */ c.A0 = a.ReadU8(c.S6 + 11);
                                                                                            /* 08F620 8019FA20 00031843 */ c.V1 = (uint)((int)c.V1 >> 1);
                                                                                            /* 08F624 8019FA24 A2C30008 */ a.WriteU8(c.S6 + 8, (byte)c.V1);
                                                                                            /* 08F628 8019FA28 00441021 */ c.V0 = c.V0 + c.A0;
                                                                                            /* 08F62C 8019FA2C 24420001 */ c.V0 = c.V0 + 1;
                                                                                            /* 08F630 8019FA30 00021043 */ c.V0 = (uint)((int)c.V0 >> 1);
                                                                                            /* 08F634 8019FA34 A2C20009 */ a.WriteU8(c.S6 + 9, (byte)c.V0);
            // Both grids are complete here. Edge midpoints 1, 3, 5 and 7 average neighbouring
            // corners, and centre 4 averages 3 and 5, each field as (x + y + 1) >> 1. So 10 and 15
            // give 13, and -3 and -2 give -2. Only the three 16-bit fields of each vertex are
            // averaged. The byte-pair grid is filled the same way from T5's pairs, but its sums
            // use unsigned byte reads, so 200 and 100 give 150.
            while (true)
            {
                                                                                            // Copies the 52-byte record at T5 into the start of
                                                                                            // the work area. Each pass moves 16 bytes and the
                                                                                            // loop stops once A2 reaches T5+48, after three
                                                                                            // passes. A3 advances only after the exit test, so
                                                                                            // the add after the loop points it at bytes 48..51
                                                                                            // for the trailing word. Interrupts.Poll runs at the
                                                                                            // top of every pass, here and in the later copy
                                                                                            // loop.
                                                                                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                                                                                            /* 08F638 8019FA38 8C420000 */ c.V0 = a.ReadU32(c.A2);
                                                                                            /* 08F63C 8019FA3C 8C430004 */ c.V1 = a.ReadU32(c.A2 + 4);
                                                                                            /* 08F640 8019FA40 8C440008 */ c.A0 = a.ReadU32(c.A2 + 8);
                                                                                            /* 08F644 8019FA44 8C45000C */ c.A1 = a.ReadU32(c.A2 + 12);
                                                                                            /* 08F648 8019FA48 AC620000 */ a.WriteU32(c.A3, c.V0);
                                                                                            /* 08F64C 8019FA4C AC630004 */ a.WriteU32(c.A3 + 4, c.V1);
                                                                                            /* 08F650 8019FA50 AC640008 */ a.WriteU32(c.A3 + 8, c.A0);
                                                                                            /* 08F654 8019FA54 AC65000C */ a.WriteU32(c.A3 + 12, c.A1);
                                                                                            /* 08F658 8019FA58 24420010 */ c.A2 = c.A2 + 16;
                                                                                            /* 08F65C 8019FA5C 5450FFF8 */ if (c.A2 == c.T0) break;
                                                                                            /* 08F660 8019FA60 24630010 */ c.A3 = c.A3 + 16;
            }
                                                                                            /* 08F664 8019FA64 24630010 */ c.A3 = c.A3 + 16;
                                                                                            /* 08F668 8019FA68 8C420000 */ c.V0 = a.ReadU32(c.A2);
                                                                                            /* 08F66C 8019FA6C AC620000 */ a.WriteU32(c.A3, c.V0);
                                                                                            /* 08F670 8019FA70 3C048012 */ c.S4 = 2149056512;
                                                                                            /* 08F674 8019FA74 2484B6B0 */ c.S4 = c.S4 + 5816;
                                                                                            /* 08F678 8019FA78 AFA00030 */ a.WriteU32(c.SP + 48, 0);
                                                                                            /* 08F67C 8019FA7C 00CE3021 */ c.T6 = c.T2 + 48;
                                                                                            /* 08F680 8019FA80 AFAE0038 */ a.WriteU32(c.SP + 56, c.T6);
                                                                                        // Quadrant loop, four passes counted in SP+48. S4
                                                                                        // starts at a fixed table (base plus 5816), and each
                                                                                        // pass reads four signed halfword grid indices from
                                                                                        // it, advancing 8 bytes. The four passes therefore
                                                                                        // use 16 entries. Each quadrant is the four
                                                                                        // vertex-grid entries those indices name. S4 is
                                                                                        // reset to the table start on each call.
                                                                                        L0:;
                                                                                            // RotTransPers4 gets the four vertex addresses in A0
                                                                                            // to A3. On the stack it gets T2+8, +20, +32 and +44
                                                                                            // inside the record copy at SP+16..28, then the
                                                                                            // addresses of the locals SP+40 and SP+44 at SP+32
                                                                                            // and SP+36. T2, T3 and T4 go to SP+72..80, and the
                                                                                            // first two vertex addresses to SP+68 and SP+64,
                                                                                            // because those registers are reloaded from the
                                                                                            // frame after the call. The leaf test reads its V0
                                                                                            // result through V1.
                                                                                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                                                                                            /* 08F684 8019FA84 868F0000 */ c.S0 = (uint)(short)a.ReadU16(c.S4);
                                                                                            /* 08F688 8019FA88 26940002 */ c.S4 = c.S4 + 2;
                                                                                            /* 08F68C 8019FA8C 868E0000 */ c.S1 = (uint)(short)a.ReadU16(c.S4);
                                                                                            /* 08F690 8019FA90 26940002 */ c.S4 = c.S4 + 2;
                                                                                            /* 08F694 8019FA94 868D0000 */ c.S2 = (uint)(short)a.ReadU16(c.S4);
                                                                                            /* 08F698 8019FA98 26940002 */ c.S4 = c.S4 + 2;
                                                                                            /* 08F69C 8019FA9C 868C0000 */ c.S3 = (uint)(short)a.ReadU16(c.S4);
                                                                                            /* 08F6A0 8019FAA0 26940002 */ c.S4 = c.S4 + 2;
                                                                                            /* 08F6A4 8019FAA4 258C0008 */ c.V0 = c.T2 + 8;
                                                                                            /* 08F6A8 8019FAA8 AFAC0010 */ a.WriteU32(c.SP + 16, c.V0);
                                                                                            /* 08F6AC 8019FAAC 258C0014 */ c.V0 = c.T2 + 20;
                                                                                            /* 08F6B0 8019FAB0 AFAC0014 */ a.WriteU32(c.SP + 20, c.V0);
                                                                                            /* 08F6B4 8019FAB4 258C0020 */ c.V0 = c.T2 + 32;
                                                                                            /* 08F6B8 8019FAB8 AFAC0018 */ a.WriteU32(c.SP + 24, c.V0);
                                                                                            /* 08F6BC 8019FABC 258C002C */ c.V0 = c.T2 + 44;
                                                                                            /* 08F6C0 8019FAC0 AFAC001C */ a.WriteU32(c.SP + 28, c.V0);
                                                                                            /* 08F6C4 8019FAC4 27A20028 */ c.V0 = c.SP + 40;
                                                                                            /* 08F6C8 8019FAC8 AFA20020 */ a.WriteU32(c.SP + 32, c.V0);
                                                                                            /* 08F6CC 8019FACC 27A2002C */ c.V0 = c.SP + 44;
                                                                                            /* 08F6D0 8019FAD0 AFA20024 */ a.WriteU32(c.SP + 36, c.V0);
                                                                                            /* 08F6D4 8019FAD4 AFAC0048 */ a.WriteU32(c.SP + 72, c.T2);
                                                                                            /* 08F6D8 8019FAD8 AFAB004C */ a.WriteU32(c.SP + 76, c.T3);
                                                                                            /* 08F6DC 8019FADC AFAC0050 */ a.WriteU32(c.SP + 80, c.T4);
                                                                                            /* 08F6E0 8019FAE0 00101040 */ c.V0 = c.S0 << 3;
                                                                                            /* 08F6E4 8019FAE4 00B42021 */ c.T1 = c.S5 + c.V0;
                                                                                            /* 08F6E8 8019FAE8 02202021 */ c.A0 = c.T1;
                                                                                            /* 08F6EC 8019FAEC 00111040 */ c.V0 = c.S1 << 3;
                                                                                            /* 08F6F0 8019FAF0 00B44021 */ c.T0 = c.S5 + c.V0;
                                                                                            /* 08F6F4 8019FAF4 02002821 */ c.A1 = c.T0;
                                                                                            /* 08F6F8 8019FAF8 00121040 */ c.V0 = c.S2 << 3;
                                                                                            /* 08F6FC 8019FAFC 00B74821 */ c.FP = c.S5 + c.V0;
                                                                                            /* 08F700 8019FB00 02603021 */ c.A2 = c.FP;
                                                                                            /* 08F704 8019FB04 00131040 */ c.V0 = c.S3 << 3;
                                                                                            /* 08F708 8019FB08 00BE9821 */ c.S7 = c.S5 + c.V0;
                                                                                            /* 08F70C 8019FB0C 02E03821 */ c.A3 = c.S7;
                                                                                            /* 08F710 8019FB10 AFAE0040 */ a.WriteU32(c.SP + 64, c.T0);
                                                                                            /* 08F714 8019FB14 AFAE0044 */ a.WriteU32(c.SP + 68, c.T1);
                                                                                            /* 08F718 8019FB18 3C018013 */ c.RA = 2149234328;
                                                                                            /* 08F71C 8019FB1C 0C0663AC */ SoTN_main.RotTransPers4(c, m);
                                                                                            /* 08F720 8019FB20 00101040 */ c.S0 = c.S0 << 1;
                                                                                            /* 08F724 8019FB24 02D08021 */ c.S0 = c.S0 + c.S6;
                                                                                            /* 08F728 8019FB28 00111040 */ c.S1 = c.S1 << 1;
                                                                                            /* 08F72C 8019FB2C 02D08821 */ c.S1 = c.S1 + c.S6;
                                                                                            /* 08F730 8019FB30 00121040 */ c.S2 = c.S2 << 1;
                                                                                            /* 08F734 8019FB34 02D09021 */ c.S2 = c.S2 + c.S6;
                                                                                            /* 08F738 8019FB38 00131040 */ c.S3 = c.S3 << 1;
                                                                                            /* 08F73C 8019FB3C 8FAA0048 */ c.T2 = a.ReadU32(c.SP + 72);
                                                                                            /* 08F740 8019FB40 02D09821 */ c.S3 = c.S3 + c.S6;
                                                                                            /* 08F744 8019FB44 822B0000 */ c.V1 = (uint)(sbyte)a.ReadU8(c.S0);
                                                                                            /* 08F748 8019FB48 822C0001 */ c.A0 = (uint)(sbyte)a.ReadU8(c.S0 + 1);
                                                                                            /* 08F74C 8019FB4C A1CB000C */ a.WriteU8(c.T2 + 12, (byte)c.V1);
                                                                                            /* 08F750 8019FB50 A1CC000D */ a.WriteU8(c.T2 + 13, (byte)c.A0);
                                                                                            /* 08F754 8019FB54 822B0000 */ c.V1 = (uint)(sbyte)a.ReadU8(c.S1);
                                                                                            /* 08F758 8019FB58 822C0001 */ c.A0 = (uint)(sbyte)a.ReadU8(c.S1 + 1);
                                                                                            /* 08F75C 8019FB5C A1CB0018 */ a.WriteU8(c.T2 + 24, (byte)c.V1);
                                                                                            /* 08F760 8019FB60 A1CC0019 */ a.WriteU8(c.T2 + 25, (byte)c.A0);
                                                                                            /* 08F764 8019FB64 822B0000 */ c.V1 = (uint)(sbyte)a.ReadU8(c.S2);
                                                                                            /* 08F768 8019FB68 822C0001 */ c.A0 = (uint)(sbyte)a.ReadU8(c.S2 + 1);
                                                                                            /* 08F76C 8019FB6C A1CB0024 */ a.WriteU8(c.T2 + 36, (byte)c.V1);
                                                                                            /* 08F770 8019FB70 A1CC0025 */ a.WriteU8(c.T2 + 37, (byte)c.A0);
                                                                                            /* 08F774 8019FB74 822B0000 */ c.V1 = (uint)(sbyte)a.ReadU8(c.S3);
                                                                                            /* 08F778 8019FB78 822C0001 */ c.A0 = (uint)(sbyte)a.ReadU8(c.S3 + 1);
                                                                                            /* 08F77C 8019FB7C A1CB0030 */ a.WriteU8(c.T2 + 48, (byte)c.V1);
                                                                                            /* 08F780 8019FB80 A1CC0031 */ a.WriteU8(c.T2 + 49, (byte)c.A0);
                                                                                            /* 08F784 8019FB84 00401821 */ c.V1 = c.V0;
                                                                                            /* 08F788 8019FB88 24020001 */ c.V0 = 1;
                                                                                            /* 08F78C 8019FB8C 8FAE0040 */ c.T0 = a.ReadU32(c.SP + 64);
                                                                                            /* 08F790 8019FB90 8FAF0044 */ c.T1 = a.ReadU32(c.SP + 68);
                                                                                            /* 08F794 8019FB94 8FAB004C */ c.T3 = a.ReadU32(c.SP + 76);
                                                                                            /* 08F798 8019FB98 8FAE0094 */ c.T6 = a.ReadU32(c.SP + 148);
                                                                                            /* 08F79C 8019FB9C 8FAC0050 */ c.T4 = a.ReadU32(c.SP + 80);
                                                                                            /* 08F7A0 8019FBA0 15C20014 */ if (c.T6 != c.V0)
            {
                                                                                            /* 08F7A4 8019FBA4 02202021 */ c.A0 = c.T1;
                                                                                            // Any depth other than 1 recurses through L2 without
                                                                                            // looking at the RotTransPers4 result. Before this
                                                                                            // test, the record copy has received this quadrant's
                                                                                            // byte pairs at 12/13, 24/25, 36/37 and 48/49 from
                                                                                            // the byte grid. The child takes T2 as its source
                                                                                            // record, so it starts from this quadrant's values.
                                                                                            // Recursion stops at a depth of 1, or when a child
                                                                                            // receives a zero list head.
                                                                                            goto L2;
            }
                                                                                            /* 08F7B0 8019FBB0 02602021 */ c.A0 = c.T1;
                                                                                            /* 08F7A8 8019FBA8 000B182A */ if ((int)c.V1 <= 0)
            {
                                                                                            // Depth 1 with a RotTransPers4 result of zero or
                                                                                            // less. This quadrant is skipped, no record is used,
                                                                                            // and T3 still heads the list.
                                                                                            c.A3 = c.T3;
                    /* 08F7AC 8019FBAC 08064DAD */ goto L3;
            }
                                                                                            // Leaf output for a positive result. The first word
                                                                                            // of the head record is saved in T0 before the copy,
                                                                                            // because the 52-byte copy overwrites the whole
                                                                                            // record, that link word included.
                                                                                            c.A3 = c.T3;
                                                                                            /* 08F7B4 8019FBB4 8D680000 */ c.T0 = a.ReadU32(c.T3);
                                                                                            /* 08F7B8 8019FBB8 01401021 */ c.A2 = c.T2;
            // Copies the 52-byte work record into the list record at T3, 16 bytes per pass. It
            // stops when A2 reaches the end address stored at SP+56 (T2+48), and the trailing word
            // is copied after the loop. The end address is reloaded from the frame on every pass.
            while (true)
            {
                        // The pass layout matches the earlier source-record copy: the exit test
                        // follows the source advance, and the destination advances after the test.
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        /* 08F7BC 8019FBBC 8C420000 */ c.V0 = a.ReadU32(c.A2);
                        /* 08F7C0 8019FBC0 8C430004 */ c.V1 = a.ReadU32(c.A2 + 4);
                        /* 08F7C4 8019FBC4 8C440008 */ c.A0 = a.ReadU32(c.A2 + 8);
                        /* 08F7C8 8019FBC8 8C45000C */ c.A1 = a.ReadU32(c.A2 + 12);
                        /* 08F7CC 8019FBCC AC620000 */ a.WriteU32(c.A3, c.V0);
                        /* 08F7D0 8019FBD0 AC630004 */ a.WriteU32(c.A3 + 4, c.V1);
                        /* 08F7D4 8019FBD4 AC640008 */ a.WriteU32(c.A3 + 8, c.A0);
                        /* 08F7D8 8019FBD8 AC65000C */ a.WriteU32(c.A3 + 12, c.A1);
                        /* 08F7DC 8019FBDC 24420010 */ c.A2 = c.A2 + 16;
                        /* 08F7E0 8019FBE0 8FAE0038 */ c.T6 = a.ReadU32(c.SP + 56);
                        /* 08F7E4 8019FBE4 54CEFFF8 */ if (c.A2 == c.T6) break;
                                                                                            /* 08F7E8 8019FBE8 24630010 */ c.A3 = c.A3 + 16;
            }
                                                                                            /* 08F7EC 8019FBEC 24630010 */ c.A3 = c.A3 + 16;
                                                                                            /* 08F7F0 8019FBF0 8C420000 */ c.V0 = a.ReadU32(c.A2);
                                                                                            /* 08F7F4 8019FBF4 AC620000 */ a.WriteU32(c.A3, c.V0);
                                                                                            /* 08F7F8 8019FBF8 AD680000 */ a.WriteU32(c.T3, c.T0);
                                                                                            /* 08F7FC 8019FBFC 010B0019 */ c.T3 = c.T0;
                                                                                            /* 08F800 8019FC00 1560000A */ if (c.T3 != 0)
            {
                                                                                            // After the copy, the saved link word is written
                                                                                            // back over the record's first word, so the chain
                                                                                            // stays intact, and T3 moves on to that next record.
                                                                                            // A non-zero next record continues with the
                                                                                            // following quadrant. A zero one falls into L1, and
                                                                                            // the whole call returns 0 at once, skipping any
                                                                                            // remaining quadrants. The parent then passes that 0
                                                                                            // on, so its later children stop at their entry
                                                                                            // test.
                                                                                            goto L3;
            }
                                                                                        // Shared zero return, reached from the entry test
                                                                                        // when the list head is 0 and from a leaf that has
                                                                                        // just used the last record.
                                                                                        L1:;
                                                                                            /* 08F804 8019FC04 00001021 */ c.V0 = 0;
            // Jumps past the recursion block and the counter update, straight to the register
            // restore with V0 = 0.
            goto L4;
                                                                                        // Recursive step. The quadrant's four vertex
                                                                                        // addresses become the child's A0 to A3; A0 was
                                                                                        // already set to T1 before the jump. The child's
                                                                                        // stack arguments at SP+16..28 are this level's
                                                                                        // record copy T2 as its source, the depth minus 1,
                                                                                        // the current list head T3, and the next work area
                                                                                        // T4, which equals T2+144. T2 and T4 are saved at
                                                                                        // SP+72 and SP+80 and reloaded after the call, and
                                                                                        // the child's V0 becomes the new T3.
                                                                                        L2:;
                                                                                            /* 08F808 8019FC08 02002821 */ c.A1 = c.T0;
                                                                                            /* 08F80C 8019FC0C 02602021 */ c.A2 = c.FP;
                                                                                            /* 08F810 8019FC10 8FAE0094 */ c.T6 = a.ReadU32(c.SP + 148);
                                                                                            /* 08F814 8019FC14 02E03821 */ c.A3 = c.S7;
                                                                                            /* 08F818 8019FC18 AFAA0010 */ a.WriteU32(c.SP + 16, c.T2);
                                                                                            /* 08F81C 8019FC1C AFAB0018 */ a.WriteU32(c.SP + 24, c.T3);
                                                                                            /* 08F820 8019FC20 AFAC001C */ a.WriteU32(c.SP + 28, c.T4);
                                                                                            /* 08F824 8019FC24 AFAA0048 */ a.WriteU32(c.SP + 72, c.T2);
                                                                                            /* 08F828 8019FC28 AFAC0050 */ a.WriteU32(c.SP + 80, c.T4);
                                                                                            /* 08F82C 8019FC2C 25CFFFFF */ c.V0 = c.T6 - 1;
                                                                                            /* 08F830 8019FC30 AFAF0014 */ a.WriteU32(c.SP + 20, c.V0);
                                                                                            /* 08F834 8019FC34 3C018014 */ c.RA = 2149234616;
                                                                                            /* 08F838 8019FC38 0C0667AC */ BO1_UnkRecursivePrimFunc1(c, m);
                                                                                            /* 08F83C 8019FC3C 00401821 */ c.T3 = c.V0;
                                                                                            /* 08F840 8019FC40 8FAC0050 */ c.T4 = a.ReadU32(c.SP + 80);
                                                                                            /* 08F844 8019FC44 8FAA0048 */ c.T2 = a.ReadU32(c.SP + 72);
                                                                                        // Join point for all three quadrant outcomes. T3 now
                                                                                        // holds the list head to use next: unchanged after a
                                                                                        // skipped quadrant, the link after a leaf copy, or
                                                                                        // whatever the child returned. The counter in SP+48
                                                                                        // is incremented. Counts 1 to 3 send control back to
                                                                                        // L0, and the fourth ends the loop.
                                                                                        L3:;
                                                                                            /* 08F848 8019FC48 8FAE0030 */ c.T6 = a.ReadU32(c.SP + 48);
                                                                                            /* 08F84C 8019FC4C 25CE0001 */ c.T6 = c.T6 + 1;
                                                                                            /* 08F850 8019FC50 29C20004 */ c.V0 = (uint)((int)c.T6 < 4 ? 1 : 0);
            // A signed comparison against 4. The counter lives only in this frame, so each
            // recursion level keeps its own count and a child cannot disturb the parent's.
            if (c.V0 != 0)
            {
                                                                                            // Stores the new count before looping back, since L3
                                                                                            // reads it again from the frame after the next
                                                                                            // quadrant.
                                                                                            a.WriteU32(c.SP + 48, c.T6);
                                                                                            // S4 has already moved past this quadrant's four
                                                                                            // indices, so the next pass reads the following
                                                                                            // group of four.
                                                                                            goto L0;
            }
                                                                                            /* 08F854 8019FC54 AFAE0030 */ a.WriteU32(c.SP + 48, c.T6);
                                                                                            // Normal result: after four quadrants, V0 is the
                                                                                            // list head still unused, which a parent passes on
                                                                                            // to its next child or to its own caller. Once any
                                                                                            // child has returned 0, every later child also
                                                                                            // returns 0, so this value is 0 too.
                                                                                            c.V0 = c.T3;
                                                                                        // Common exit. RA, FP and S0 to S7 come back from
                                                                                        // the slots written at entry. Every caller,
                                                                                        // including this method's own recursive caller, gets
                                                                                        // its table position, grid bases, indices and vertex
                                                                                        // pointers back intact.
                                                                                        L4:;
                                                                                            /* 08F858 8019FC58 8FBF007C */ c.RA = a.ReadU32(c.SP + 124);
                                                                                            /* 08F85C 8019FC5C 8FBE0078 */ c.FP = a.ReadU32(c.SP + 120);
                                                                                            /* 08F860 8019FC60 8FBE0074 */ c.S7 = a.ReadU32(c.SP + 116);
                                                                                            /* 08F864 8019FC64 8FBE0070 */ c.S6 = a.ReadU32(c.SP + 112);
                                                                                            /* 08F868 8019FC68 8FBE006C */ c.S5 = a.ReadU32(c.SP + 108);
                                                                                            /* 08F86C 8019FC6C 8FBE0068 */ c.S4 = a.ReadU32(c.SP + 104);
                                                                                            /* 08F870 8019FC70 8FBE0064 */ c.S3 = a.ReadU32(c.SP + 100);
                                                                                            /* 08F874 8019FC74 8FBE0060 */ c.S2 = a.ReadU32(c.SP + 96);
                                                                                            /* 08F878 8019FC78 8FB1005C */ c.S1 = a.ReadU32(c.SP + 92);
                                                                                            /* 08F87C 8019FC7C 8FB00058 */ c.S0 = a.ReadU32(c.SP + 88);
                    // Pops the 128-byte frame. V0 keeps the value set at L1 or just before L4.
                    c.SP += 128;

            // Nothing at or above the caller's argument slots (SP+144 and up before the pop) is
            // written here, so a caller can reuse those words after the call.
            return;
        }
    }
}
