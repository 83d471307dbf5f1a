/*
 * Updates one entity record and splits a four-vertex textured primitive into smaller ones. The
 * entity routine sets the record up when the halfword at +0x2C is zero. It derives an X/Y velocity
 * pair at +0x08/+0x0C from an angle at +0x80 and a byte at +0x85 through rsin and rcos, and
 * shrinks that velocity while the halfword at +0x50 is 13 or more. It then animates the record and
 * destroys it when BO3_AnimateEntity returns 0. The subdivision routine builds a 3x3 grid of
 * midpoint vertices and texture coordinates, projects four sub-quads with RotTransPers4, and
 * either recurses one level lower or copies each finished primitive into the next node of a linked
 * list.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_bo3
    {
        /// <summary>
        /// Takes the entity record address in A0. It uses a 0x20-byte stack frame that holds the
        /// caller's S0, S1 and RA at +0x10, +0x14 and +0x18, and restores them before returning.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_EntityBigRedFireball(CpuContext cpu, IMemory memory)
        {
            var mem = (PSMemory)memory;

            cpu.SP -= 0x20;
            mem.WriteU32(cpu.SP + 0x00000014, cpu.S1);
            // S1 keeps the entity address across every call below, while A0 is reused for call
            // arguments.
            cpu.S1 = cpu.A0;
            mem.WriteU32(cpu.SP + 0x00000018, cpu.RA);
            mem.WriteU32(cpu.SP + 0x00000010, cpu.S0);
            // The setup block, including the velocity calculation, runs only when the halfword at
            // +0x2C is zero. Otherwise the stored velocity is left as it is, and only the damping,
            // func_801A9ED0 and animation steps run.
            cpu.V0 = mem.ReadU16(cpu.S1 + 0x0000002C);
            if (cpu.V0 == 0u)
            {
                // A0 is built in two steps as 0x8018054C; it is the only argument register set
                // here for BO3_InitializeEntity.
                cpu.A0 = 0x80180000;
                cpu.A0 += 0x54C;
                cpu.RA = 0x801AEB64;
                BO3_InitializeEntity(cpu, memory);
                // Byte +0x18 is read before the stores so that the OR with 0x30 keeps its other
                // bits; byte +0x19 gets the same treatment with 0xC.
                cpu.V1 = mem.ReadU8(cpu.S1 + 0x00000018);
                cpu.V0 = 0x00000002;
                mem.WriteU16(cpu.S1 + 0x00000054, (ushort)cpu.V0);
                cpu.V0 = 0x000081B6;
                mem.WriteU16(cpu.S1 + 0x00000016, (ushort)cpu.V0);
                cpu.V0 = 0x00000070;
                mem.WriteU8(cpu.S1 + 0x0000006C, (byte)cpu.V0);
                cpu.V0 = 0x000000C0;
                mem.WriteU16(cpu.S1 + 0x00000024, (ushort)cpu.V0);
                cpu.V0 = mem.ReadU8(cpu.S1 + 0x00000019);
                cpu.V1 = cpu.V1 | 0x30;
                mem.WriteU8(cpu.S1 + 0x00000018, (byte)cpu.V1);
                cpu.V1 = mem.ReadU8(cpu.S1 + 0x00000084);
                cpu.V0 = cpu.V0 | 0xC;
                mem.WriteU8(cpu.S1 + 0x00000019, (byte)cpu.V0);
                // Byte +0x84 picks how the angle at +0x80 changes before the velocity is computed.
                // A value of 1 falls through to the reduction below, 2 jumps to skip_0x000002A0 to
                // add to the angle, and any other value goes straight to L_0x00000308 unchanged.
                // A0 gets the upper half of the multiplier constant on every path, because
                // L_0x00000308 completes it with an OR.
                cpu.V0 = 1;
                if (cpu.V1 == cpu.V0)
                {
                    cpu.V0 = 2;
                }
                else
                {
                    cpu.V0 = 2;
                    if (cpu.V1 == cpu.V0)
                    {
                        cpu.A0 = 0x2AAA0000;
                        goto skip_0x000002A0;
                    }
                    cpu.A0 = 0x2AAA0000;
                    goto L_0x00000308;
                }
                // For case 1, if byte +0x85 is 4 or more, it drops by 3 (adding 0xFD wraps to a
                // subtraction in 8 bits) and the angle drops by 0x800. Example: +0x85 = 5 and
                // angle 0x0300 become 2 and 0xFB00, which the 0xFFF mask below turns into 0xB00.
                // Values below 4 leave both unchanged.
                cpu.V0 = mem.ReadU8(cpu.S1 + 0x00000085);
                cpu.V0 = cpu.V0 < 4 ? 1u : 0;
                if (cpu.V0 != 0u)
                {
                    cpu.A0 = 0x2AAA0000;
                    goto L_0x00000308;
                }
                cpu.A0 = 0x2AAA0000;
                cpu.V0 = mem.ReadU8(cpu.S1 + 0x00000085);
                cpu.V1 = mem.ReadU16(cpu.S1 + 0x00000080);
                cpu.V0 = cpu.V0 + 0xFD;
                cpu.V1 = cpu.V1 - 0x800;
                mem.WriteU8(cpu.S1 + 0x00000085, (byte)cpu.V0);
                mem.WriteU16(cpu.S1 + 0x00000080, (ushort)cpu.V1);
                goto L_0x00000308;
            skip_0x000002A0:;
                // For case 2, the angle grows by byte +0x85 times 192, built as (b*2 + b) << 6.
                // Example: b = 2 and angle 0x100 give 0x100 + 384 = 0x280.
                cpu.V0 = mem.ReadU8(cpu.S1 + 0x00000085);
                cpu.V1 = cpu.V0 << 1;
                cpu.V1 = cpu.V1 + cpu.V0;
                cpu.V0 = mem.ReadU16(cpu.S1 + 0x00000080);
                cpu.V1 = cpu.V1 << 6;
                cpu.V0 = cpu.V0 + cpu.V1;
                mem.WriteU16(cpu.S1 + 0x00000080, (ushort)cpu.V0);
            L_0x00000308: ;
                // On the common path, V1 = byte +0x85 times 320, built as (b*4 + b) << 6. With b
                // at most 255 this is at most 81600, so it is not negative.
                cpu.V0 = mem.ReadU8(cpu.S1 + 0x00000085);
                cpu.A0 = cpu.A0 | 0xAAAB;
                cpu.V1 = cpu.V0 << 2;
                cpu.V1 = cpu.V1 + cpu.V0;
                cpu.V1 = cpu.V1 << 6;
                // S0 becomes V1 scaled by the constant in A0. It takes the high word of the signed
                // 64-bit product, shifts it right by 2, and subtracts V1's sign mask so negative
                // inputs would round toward zero. Since V1 is not negative here, the mask is 0. S0
                // then serves as the shared speed factor for both velocity components.
                var mult0 = (long)(int)cpu.V1 * (long)(int)cpu.A0;
                cpu.LO = (uint)mult0;
                cpu.HI = (uint)(mult0 >> 32);
                cpu.V0 = mem.ReadU16(cpu.S1 + 0x00000080);
                // The angle is wrapped to 0..0xFFF, written back to +0x80 and copied to +0x1E. A0
                // then reloads it sign-extended as the rsin argument.
                cpu.V0 = cpu.V0 & 0xFFF;
                mem.WriteU16(cpu.S1 + 0x00000080, (ushort)cpu.V0);
                cpu.A0 = (uint)(short)mem.ReadU16(cpu.S1 + 0x00000080);
                cpu.V1 = (uint)((int)cpu.V1 >> 31);
                mem.WriteU16(cpu.S1 + 0x0000001E, (ushort)cpu.V0);
                cpu.S0 = cpu.HI;
                cpu.S0 = (uint)((int)cpu.S0 >> 2);
                cpu.S0 = cpu.S0 - cpu.V1;
                cpu.RA = 0x801AEC50;
                SoTN_main.rsin(cpu, memory);
                // rsin returns in V0, and only the low 32 bits of its product with S0 are stored
                // as the X value at +0x08.
                var mult1 = (long)(int)cpu.S0 * (long)(int)cpu.V0;
                cpu.LO = (uint)mult1;
                cpu.HI = (uint)(mult1 >> 32);
                // A0 is reloaded from memory rather than carried across the rsin call in a
                // register.
                cpu.A0 = (uint)(short)mem.ReadU16(cpu.S1 + 0x00000080);
                cpu.V0 = cpu.LO;
                mem.WriteU32(cpu.S1 + 0x00000008, cpu.V0);
                cpu.RA = 0x801AEC64;
                SoTN_main.rcos(cpu, memory);
                var mult2 = (long)(int)cpu.S0 * (long)(int)cpu.V0;
                cpu.LO = (uint)mult2;
                cpu.HI = (uint)(mult2 >> 32);
                cpu.V0 = cpu.LO;
                // The Y value at +0x0C is the negated product, so a positive rcos result gives a
                // negative Y.
                cpu.V0 = 0x00000000 - cpu.V0;
                mem.WriteU32(cpu.S1 + 0x0000000C, cpu.V0);
            }
            // Damping applies when the halfword at +0x50 is 13 or more: each velocity component
            // becomes three quarters of itself, using (v / 4) * 3. It repeats on every call that
            // still finds the halfword at 13 or more.
            cpu.V0 = mem.ReadU16(cpu.S1 + 0x00000050);
            cpu.V0 = cpu.V0 < 13 ? 1u : 0;
            if (cpu.V0 == 0u)
            {
                cpu.V1 = mem.ReadU32(cpu.S1 + 0x00000008);
                // Adding 3 before the arithmetic shift makes the divide by 4 round toward zero for
                // negatives. Example: -10 becomes -7, shifts to -2, and times 3 gives -6; +10
                // gives 2, then 6.
                if ((int)cpu.V1 < 0)
                {
                    cpu.V1 = cpu.V1 + 3;
                }
                cpu.V1 = (uint)((int)cpu.V1 >> 2);
                cpu.V0 = cpu.V1 << 1;
                cpu.A0 = mem.ReadU32(cpu.S1 + 0x0000000C);
                cpu.V0 = cpu.V0 + cpu.V1;
                // The new X value is stored on both sides of the sign test on +0x0C; only the
                // negative side adds 3 before Y is divided.
                if ((int)cpu.A0 >= 0)
                {
                    mem.WriteU32(cpu.S1 + 0x00000008, cpu.V0);
                }
                else
                {
                    mem.WriteU32(cpu.S1 + 0x00000008, cpu.V0);
                    cpu.A0 = cpu.A0 + 3;
                }
                cpu.V1 = (uint)((int)cpu.A0 >> 2);
                cpu.V0 = cpu.V1 << 1;
                cpu.V0 = cpu.V0 + cpu.V1;
                mem.WriteU32(cpu.S1 + 0x0000000C, cpu.V0);
            }
            // func_801A9ED0 runs on every call, whether or not setup ran, and no argument register
            // is set for it here.
            cpu.RA = 0x801AECD0;
            func_801A9ED0(cpu, memory);
            // BO3_AnimateEntity gets A0 = 0x80181954 and the entity in A1. A zero result in V0
            // hands the entity to DestroyEntity_bo3 in A0.
            cpu.A0 = 0x80180000;
            cpu.A0 += 0x1954;
            cpu.A1 = cpu.S1;
            cpu.RA = 0x801AECE0;
            BO3_AnimateEntity(cpu, memory);
            if (cpu.V0 == 0u)
            {
                cpu.A0 = cpu.S1;
                cpu.RA = 0x801AECF0;
                DestroyEntity_bo3(cpu, memory);
            }
            // Restores the caller's RA, S1 and S0 from the frame and releases it.
            cpu.RA = mem.ReadU32(cpu.SP + 0x00000018);
            cpu.S1 = mem.ReadU32(cpu.SP + 0x00000014);
            cpu.S0 = mem.ReadU32(cpu.SP + 0x00000010);
            cpu.SP += 0x20;
        }

        /// <summary>
        /// A0..A3 point at four 8-byte vertices (x, y, z halfwords) that become cells 0, 2, 6 and 8
        /// of a 3x3 grid. The caller's stack slots at SP+0x10..+0x1C hold the template primitive,
        /// the depth, the node list head and a scratch buffer; after this 0x80-byte frame they
        /// appear as +0x90..+0x9C. It returns in V0 the next unused node, or 0 once the list runs
        /// out.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_UnkRecursivePrimFunc1(CpuContext cpu, IMemory memory)
        {
            var mem = (PSMemory)memory;

            cpu.SP -= 0x80;
            cpu.T0 = cpu.A0;
            // T3 is the list head, T4 the scratch buffer and T5 the template primitive. The depth
            // at +0x94 is re-read each time it is needed.
            cpu.T3 = mem.ReadU32(cpu.SP + 0x00000098);
            cpu.T4 = mem.ReadU32(cpu.SP + 0x0000009C);
            cpu.T5 = mem.ReadU32(cpu.SP + 0x00000090);
            cpu.T1 = cpu.A1;
            mem.WriteU32(cpu.SP + 0x0000007C, cpu.RA);
            mem.WriteU32(cpu.SP + 0x00000078, cpu.FP);
            mem.WriteU32(cpu.SP + 0x00000074, cpu.S7);
            mem.WriteU32(cpu.SP + 0x00000070, cpu.S6);
            mem.WriteU32(cpu.SP + 0x0000006C, cpu.S5);
            mem.WriteU32(cpu.SP + 0x00000068, cpu.S4);
            mem.WriteU32(cpu.SP + 0x00000064, cpu.S3);
            mem.WriteU32(cpu.SP + 0x00000060, cpu.S2);
            mem.WriteU32(cpu.SP + 0x0000005C, cpu.S1);
            // An empty list (T3 = 0) returns 0 at once without touching the scratch buffer. S0 is
            // saved on both paths so the shared epilogue can restore it.
            if (cpu.T3 == 0u)
            {
                mem.WriteU32(cpu.SP + 0x00000058, cpu.S0);
                goto L_00000638;
            }
            mem.WriteU32(cpu.SP + 0x00000058, cpu.S0);
            // Scratch layout from T4: T2 = T4 takes a 0x34-byte primitive copy, S5 = T4+0x34 holds
            // nine 8-byte vertices, and S6 = T4+0x7C holds nine u,v byte pairs. T4 then advances
            // to T4+0x90 as the scratch for the next recursion level.
            cpu.T2 = cpu.T4;
            cpu.T4 = cpu.T4 + 0x34;
            cpu.S5 = cpu.T4;
            cpu.T4 = cpu.T4 + 0x48;
            // Each group of left/right reads and writes copies 8 bytes from A0, A1, A2 and A3 into
            // grid cells 0, 2, 6 and 8 (offsets 0, 16, 48, 64).
            cpu.V0 = mem.ReadWordLeft(cpu.V0, cpu.T0 + 3);
            cpu.V0 = mem.ReadWordRight(cpu.V0, cpu.T0);
            cpu.V1 = mem.ReadWordLeft(cpu.V1, cpu.T0 + 7);
            cpu.V1 = mem.ReadWordRight(cpu.V1, cpu.T0 + 4);
            mem.WriteWordLeft(cpu.S5 + 3, cpu.V0);
            mem.WriteWordRight(cpu.S5, cpu.V0);
            mem.WriteWordLeft(cpu.S5 + 7, cpu.V1);
            mem.WriteWordRight(cpu.S5 + 4, cpu.V1);
            cpu.V0 = mem.ReadWordLeft(cpu.V0, cpu.T1 + 3);
            cpu.V0 = mem.ReadWordRight(cpu.V0, cpu.T1);
            cpu.V1 = mem.ReadWordLeft(cpu.V1, cpu.T1 + 7);
            cpu.V1 = mem.ReadWordRight(cpu.V1, cpu.T1 + 4);
            mem.WriteWordLeft(cpu.S5 + 19, cpu.V0);
            mem.WriteWordRight(cpu.S5 + 16, cpu.V0);
            mem.WriteWordLeft(cpu.S5 + 23, cpu.V1);
            mem.WriteWordRight(cpu.S5 + 20, cpu.V1);
            cpu.V0 = mem.ReadWordLeft(cpu.V0, cpu.A2 + 3);
            cpu.V0 = mem.ReadWordRight(cpu.V0, cpu.A2);
            cpu.V1 = mem.ReadWordLeft(cpu.V1, cpu.A2 + 7);
            cpu.V1 = mem.ReadWordRight(cpu.V1, cpu.A2 + 4);
            mem.WriteWordLeft(cpu.S5 + 51, cpu.V0);
            mem.WriteWordRight(cpu.S5 + 48, cpu.V0);
            mem.WriteWordLeft(cpu.S5 + 55, cpu.V1);
            mem.WriteWordRight(cpu.S5 + 52, cpu.V1);
            cpu.V0 = mem.ReadWordLeft(cpu.V0, cpu.A3 + 3);
            cpu.V0 = mem.ReadWordRight(cpu.V0, cpu.A3);
            cpu.V1 = mem.ReadWordLeft(cpu.V1, cpu.A3 + 7);
            cpu.V1 = mem.ReadWordRight(cpu.V1, cpu.A3 + 4);
            mem.WriteWordLeft(cpu.S5 + 67, cpu.V0);
            mem.WriteWordRight(cpu.S5 + 64, cpu.V0);
            mem.WriteWordLeft(cpu.S5 + 71, cpu.V1);
            mem.WriteWordRight(cpu.S5 + 68, cpu.V1);
            cpu.S6 = cpu.T4;
            cpu.T4 = cpu.T4 + 0x14u;
            cpu.A3 = cpu.T2;
            cpu.A2 = cpu.T5;
            // T0 marks T5+0x30, the end of the 16-byte block copy that follows the midpoint
            // passes.
            cpu.T0 = cpu.A2 + 0x30;
            // Midpoints use (a + b + 1) >> 1 on sign-extended halfwords, so halves round up: 3 and
            // 4 give 4, and -3 and -4 give -3. Cell 1 is the midpoint of cells 0 and 2, cell 7 of
            // cells 6 and 8, cell 3 of cells 0 and 6, and cell 5 of cells 2 and 8, each for x, y
            // and z.
            cpu.V0 = (uint)(short)mem.ReadU16(cpu.S5 + 0);
            cpu.V1 = (uint)(short)mem.ReadU16(cpu.S5 + 16);
            cpu.A0 = (uint)(short)mem.ReadU16(cpu.S5 + 18);
            cpu.V0 = cpu.V0 + cpu.V1;
            cpu.V0 = cpu.V0 + 1u;
            cpu.V1 = (uint)(short)mem.ReadU16(cpu.S5 + 2);
            cpu.V0 = (uint)((int)cpu.V0 >> 1);
            mem.WriteU16(cpu.S5 + 8, (ushort)cpu.V0);
            cpu.V0 = (uint)(short)mem.ReadU16(cpu.S5 + 4);
            cpu.V1 = cpu.V1 + cpu.A0;
            cpu.V1 = cpu.V1 + 1u;
            cpu.A0 = (uint)(short)mem.ReadU16(cpu.S5 + 20);
            cpu.V1 = (uint)((int)cpu.V1 >> 1);
            mem.WriteU16(cpu.S5 + 10, (ushort)cpu.V1);
            cpu.V1 = (uint)(short)mem.ReadU16(cpu.S5 + 48);
            cpu.V0 = cpu.V0 + cpu.A0;
            cpu.V0 = cpu.V0 + 1u;
            cpu.A0 = (uint)(short)mem.ReadU16(cpu.S5 + 64);
            cpu.V0 = (uint)((int)cpu.V0 >> 1);
            mem.WriteU16(cpu.S5 + 12, (ushort)cpu.V0);
            cpu.V0 = (uint)(short)mem.ReadU16(cpu.S5 + 50);
            cpu.V1 = cpu.V1 + cpu.A0;
            cpu.V1 = cpu.V1 + 1u;
            cpu.A0 = (uint)(short)mem.ReadU16(cpu.S5 + 66);
            cpu.V1 = (uint)((int)cpu.V1 >> 1);
            mem.WriteU16(cpu.S5 + 56, (ushort)cpu.V1);
            cpu.V1 = (uint)(short)mem.ReadU16(cpu.S5 + 52);
            cpu.V0 = cpu.V0 + cpu.A0;
            cpu.V0 = cpu.V0 + 1u;
            cpu.A0 = (uint)(short)mem.ReadU16(cpu.S5 + 68);
            cpu.V0 = (uint)((int)cpu.V0 >> 1);
            mem.WriteU16(cpu.S5 + 58, (ushort)cpu.V0);
            cpu.V0 = (uint)(short)mem.ReadU16(cpu.S5 + 0);
            cpu.V1 = cpu.V1 + cpu.A0;
            cpu.V1 = cpu.V1 + 1u;
            cpu.A0 = (uint)(short)mem.ReadU16(cpu.S5 + 48);
            cpu.V1 = (uint)((int)cpu.V1 >> 1);
            mem.WriteU16(cpu.S5 + 60, (ushort)cpu.V1);
            cpu.V1 = (uint)(short)mem.ReadU16(cpu.S5 + 2);
            cpu.V0 = cpu.V0 + cpu.A0;
            cpu.V0 = cpu.V0 + 1u;
            cpu.A0 = (uint)(short)mem.ReadU16(cpu.S5 + 50);
            cpu.V0 = (uint)((int)cpu.V0 >> 1);
            mem.WriteU16(cpu.S5 + 24, (ushort)cpu.V0);
            cpu.V0 = (uint)(short)mem.ReadU16(cpu.S5 + 4);
            cpu.V1 = cpu.V1 + cpu.A0;
            cpu.V1 = cpu.V1 + 1u;
            cpu.A0 = (uint)(short)mem.ReadU16(cpu.S5 + 52);
            cpu.V1 = (uint)((int)cpu.V1 >> 1);
            mem.WriteU16(cpu.S5 + 26, (ushort)cpu.V1);
            cpu.V0 = cpu.V0 + cpu.A0;
            cpu.V0 = cpu.V0 + 1u;
            cpu.V0 = (uint)((int)cpu.V0 >> 1);
            mem.WriteU16(cpu.S5 + 28, (ushort)cpu.V0);
            cpu.V0 = (uint)(short)mem.ReadU16(cpu.S5 + 16);
            cpu.V1 = (uint)(short)mem.ReadU16(cpu.S5 + 64);
            cpu.A0 = (uint)(short)mem.ReadU16(cpu.S5 + 66);
            cpu.V0 = cpu.V0 + cpu.V1;
            cpu.V0 = cpu.V0 + 1u;
            cpu.V1 = (uint)(short)mem.ReadU16(cpu.S5 + 18);
            cpu.V0 = (uint)((int)cpu.V0 >> 1);
            mem.WriteU16(cpu.S5 + 40, (ushort)cpu.V0);
            cpu.V0 = (uint)(short)mem.ReadU16(cpu.S5 + 20);
            cpu.V1 = cpu.V1 + cpu.A0;
            cpu.V1 = cpu.V1 + 1u;
            cpu.A0 = (uint)(short)mem.ReadU16(cpu.S5 + 68);
            cpu.V1 = (uint)((int)cpu.V1 >> 1);
            mem.WriteU16(cpu.S5 + 42, (ushort)cpu.V1);
            // Cell 4 (offset 32), the centre, is the midpoint of cells 3 and 5, so it must come
            // after both are written.
            cpu.V1 = (uint)(short)mem.ReadU16(cpu.S5 + 24);
            cpu.V0 = cpu.V0 + cpu.A0;
            cpu.V0 = cpu.V0 + 1u;
            cpu.A0 = (uint)(short)mem.ReadU16(cpu.S5 + 40);
            cpu.V0 = (uint)((int)cpu.V0 >> 1);
            mem.WriteU16(cpu.S5 + 44, (ushort)cpu.V0);
            cpu.V0 = (uint)(short)mem.ReadU16(cpu.S5 + 42);
            cpu.V1 = cpu.V1 + cpu.A0;
            cpu.V1 = cpu.V1 + 1u;
            cpu.A0 = (uint)(short)mem.ReadU16(cpu.S5 + 26);
            cpu.V1 = (uint)((int)cpu.V1 >> 1);
            mem.WriteU16(cpu.S5 + 32, (ushort)cpu.V1);
            cpu.V1 = (uint)(short)mem.ReadU16(cpu.S5 + 44);
            cpu.A0 = cpu.A0 + cpu.V0;
            cpu.A0 = cpu.A0 + 1u;
            cpu.V0 = (uint)(short)mem.ReadU16(cpu.S5 + 28);
            cpu.A0 = (uint)((int)cpu.A0 >> 1);
            mem.WriteU16(cpu.S5 + 34, (ushort)cpu.A0);
            cpu.V0 = cpu.V0 + cpu.V1;
            cpu.V0 = cpu.V0 + 1u;
            cpu.V0 = (uint)((int)cpu.V0 >> 1);
            mem.WriteU16(cpu.S5 + 36, (ushort)cpu.V0);
            // The u,v byte pairs at template offsets 12, 24, 36 and 48 go into pair slots 0, 2, 6
            // and 8 (byte offsets 0, 4, 12, 16) of the S6 grid, matching the vertex corners.
            cpu.V0 = (uint)(sbyte)mem.ReadU8(cpu.T5 + 12);
            cpu.V1 = (uint)(sbyte)mem.ReadU8(cpu.T5 + 13);
            mem.WriteU8(cpu.S6 + 0, (byte)cpu.V0);
            mem.WriteU8(cpu.S6 + 1, (byte)cpu.V1);
            cpu.V0 = (uint)(sbyte)mem.ReadU8(cpu.T5 + 24);
            cpu.V1 = (uint)(sbyte)mem.ReadU8(cpu.T5 + 25);
            mem.WriteU8(cpu.S6 + 4, (byte)cpu.V0);
            mem.WriteU8(cpu.S6 + 5, (byte)cpu.V1);
            cpu.V0 = (uint)(sbyte)mem.ReadU8(cpu.T5 + 36);
            cpu.V1 = (uint)(sbyte)mem.ReadU8(cpu.T5 + 37);
            mem.WriteU8(cpu.S6 + 12, (byte)cpu.V0);
            mem.WriteU8(cpu.S6 + 13, (byte)cpu.V1);
            cpu.V0 = (uint)(sbyte)mem.ReadU8(cpu.T5 + 48);
            cpu.V1 = (uint)(sbyte)mem.ReadU8(cpu.T5 + 49);
            mem.WriteU8(cpu.S6 + 16, (byte)cpu.V0);
            mem.WriteU8(cpu.S6 + 17, (byte)cpu.V1);
            // The same midpoint rule fills slots 1, 7, 3 and 5, then centre slot 4 from slots 3
            // and 5. Bytes are read unsigned here, so the largest sum, 255 + 255 + 1 = 511, shifts
            // back to 255 and fits a byte.
            cpu.V0 = mem.ReadU8(cpu.S6 + 0);
            cpu.V1 = mem.ReadU8(cpu.S6 + 4);
            cpu.A0 = mem.ReadU8(cpu.S6 + 5);
            cpu.V0 = cpu.V0 + cpu.V1;
            cpu.V0 = cpu.V0 + 1u;
            cpu.V1 = mem.ReadU8(cpu.S6 + 1);
            cpu.V0 = (uint)((int)cpu.V0 >> 1);
            mem.WriteU8(cpu.S6 + 2, (byte)cpu.V0);
            cpu.V0 = mem.ReadU8(cpu.S6 + 12);
            cpu.V1 = cpu.V1 + cpu.A0;
            cpu.V1 = cpu.V1 + 1u;
            cpu.A0 = mem.ReadU8(cpu.S6 + 16);
            cpu.V1 = (uint)((int)cpu.V1 >> 1);
            mem.WriteU8(cpu.S6 + 3, (byte)cpu.V1);
            cpu.V0 = cpu.V0 + cpu.A0;
            cpu.V0 = cpu.V0 + 1u;
            cpu.V0 = (uint)((int)cpu.V0 >> 1);
            mem.WriteU8(cpu.S6 + 14, (byte)cpu.V0);
            cpu.V0 = mem.ReadU8(cpu.S6 + 13);
            cpu.V1 = mem.ReadU8(cpu.S6 + 17);
            cpu.A0 = mem.ReadU8(cpu.S6 + 12);
            cpu.V0 = cpu.V0 + cpu.V1;
            cpu.V0 = cpu.V0 + 1u;
            cpu.V1 = mem.ReadU8(cpu.S6 + 0);
            cpu.V0 = (uint)((int)cpu.V0 >> 1);
            mem.WriteU8(cpu.S6 + 15, (byte)cpu.V0);
            cpu.V0 = mem.ReadU8(cpu.S6 + 1);
            cpu.V1 = cpu.V1 + cpu.A0;
            cpu.V1 = cpu.V1 + 1u;
            cpu.A0 = mem.ReadU8(cpu.S6 + 13);
            cpu.V1 = (uint)((int)cpu.V1 >> 1);
            mem.WriteU8(cpu.S6 + 6, (byte)cpu.V1);
            cpu.V1 = mem.ReadU8(cpu.S6 + 4);
            cpu.V0 = cpu.V0 + cpu.A0;
            cpu.V0 = cpu.V0 + 1u;
            cpu.A0 = mem.ReadU8(cpu.S6 + 16);
            cpu.V0 = (uint)((int)cpu.V0 >> 1);
            mem.WriteU8(cpu.S6 + 7, (byte)cpu.V0);
            cpu.V0 = mem.ReadU8(cpu.S6 + 5);
            cpu.V1 = cpu.V1 + cpu.A0;
            cpu.V1 = cpu.V1 + 1u;
            cpu.A0 = mem.ReadU8(cpu.S6 + 17);
            cpu.V1 = (uint)((int)cpu.V1 >> 1);
            mem.WriteU8(cpu.S6 + 10, (byte)cpu.V1);
            cpu.V1 = mem.ReadU8(cpu.S6 + 6);
            cpu.V0 = cpu.V0 + cpu.A0;
            cpu.V0 = cpu.V0 + 1u;
            cpu.A0 = mem.ReadU8(cpu.S6 + 10);
            cpu.V0 = (uint)((int)cpu.V0 >> 1);
            mem.WriteU8(cpu.S6 + 11, (byte)cpu.V0);
            cpu.V0 = mem.ReadU8(cpu.S6 + 7);
            cpu.V1 = cpu.V1 + cpu.A0;
            cpu.V1 = cpu.V1 + 1u;
            cpu.A0 = mem.ReadU8(cpu.S6 + 11);
            cpu.V1 = (uint)((int)cpu.V1 >> 1);
            mem.WriteU8(cpu.S6 + 8, (byte)cpu.V1);
            cpu.V0 = cpu.V0 + cpu.A0;
            cpu.V0 = cpu.V0 + 1u;
            cpu.V0 = (uint)((int)cpu.V0 >> 1);
            mem.WriteU8(cpu.S6 + 9, (byte)cpu.V0);
        // Copies the 0x34-byte template from T5 into T2 in three 16-byte passes until A2 reaches
        // T0, then one trailing word at +0x30.
        L_0x00000060: ;
            Interrupts.Poll(cpu, memory);
            cpu.V0 = mem.ReadU32(cpu.A2 + 0);
            cpu.V1 = mem.ReadU32(cpu.A2 + 4);
            cpu.A0 = mem.ReadU32(cpu.A2 + 8);
            cpu.A1 = mem.ReadU32(cpu.A2 + 12);
            mem.WriteU32(cpu.A3 + 0, cpu.V0);
            mem.WriteU32(cpu.A3 + 4, cpu.V1);
            mem.WriteU32(cpu.A3 + 8, cpu.A0);
            mem.WriteU32(cpu.A3 + 12, cpu.A1);
            cpu.A2 = cpu.A2 + 16u;
            if (cpu.A2 != cpu.T0)
            {
                cpu.A3 = cpu.A3 + 16u;
                goto L_0x00000060;
            }
            cpu.A3 = cpu.A3 + 16u;
            cpu.V0 = mem.ReadU32(cpu.A2 + 0);
            mem.WriteU32(cpu.A3 + 0, cpu.V0);
            // S4 walks a table at 0x80181AC4 of signed halfword cell indices, four per pass and 32
            // bytes over four passes. The pass counter lives at SP+0x30, and SP+0x38 keeps T2+0x30
            // as the end of the later copy into a node.
            cpu.S4 = 0x80180000;
            cpu.S4 += 0x1AC4;
            mem.WriteU32(cpu.SP + 0x00000030, 0u);
            cpu.T6 = cpu.T2 + 0x30;
            mem.WriteU32(cpu.SP + 0x00000038, cpu.T6);
        L_00000208:;
            Interrupts.Poll(cpu, memory);
            // Each pass reads the next four cell indices into S0..S3 and advances S4 by 8.
            cpu.S0 = (uint)(short)mem.ReadU16(cpu.S4 + 0);
            cpu.S4 += 2;
            cpu.S1 = (uint)(short)mem.ReadU16(cpu.S4 + 0);
            cpu.S4 += 2;
            cpu.S2 = (uint)(short)mem.ReadU16(cpu.S4 + 0);
            cpu.S4 += 2;
            cpu.S3 = (uint)(short)mem.ReadU16(cpu.S4 + 0);
            cpu.S4 += 2;
            // These are the stack arguments for RotTransPers4: four result addresses inside T2 at
            // +0x08, +0x14, +0x20 and +0x2C, then pointers to the frame slots SP+0x28 and SP+0x2C.
            // T2, T3 and T4 are parked at SP+0x48..+0x50 and reloaded after the call.
            cpu.V0 = cpu.T2 + 0x00000008;
            mem.WriteU32(cpu.SP + 0x00000010, cpu.V0);
            cpu.V0 = cpu.T2 + 0x00000014;
            mem.WriteU32(cpu.SP + 0x00000014, cpu.V0);
            cpu.V0 = cpu.T2 + 0x00000020;
            mem.WriteU32(cpu.SP + 0x00000018, cpu.V0);
            cpu.V0 = cpu.T2 + 0x0000002C;
            mem.WriteU32(cpu.SP + 0x0000001C, cpu.V0);
            cpu.V0 = cpu.SP + 0x00000028;
            mem.WriteU32(cpu.SP + 0x00000020, cpu.V0);
            cpu.V0 = cpu.SP + 0x0000002C;
            mem.WriteU32(cpu.SP + 0x00000024, cpu.V0);
            mem.WriteU32(cpu.SP + 0x00000048, cpu.T2);
            mem.WriteU32(cpu.SP + 0x0000004C, cpu.T3);
            mem.WriteU32(cpu.SP + 0x00000050, cpu.T4);
            // Multiplying an index by 8 turns it into a vertex address in S5. The first two
            // addresses are also saved at SP+0x40 and SP+0x44, and FP and S7 hold the other two,
            // for a possible recursive call.
            cpu.V0 = cpu.S0 << 3;
            cpu.T1 = cpu.S5 + cpu.V0;
            cpu.A0 = cpu.T1;
            cpu.V0 = cpu.S1 << 3;
            cpu.T0 = cpu.S5 + cpu.V0;
            cpu.A1 = cpu.T0;
            cpu.V0 = cpu.S2 << 3;
            cpu.FP = cpu.S5 + cpu.V0;
            cpu.A2 = cpu.FP;
            cpu.V0 = cpu.S3 << 3;
            cpu.S7 = cpu.S5 + cpu.V0;
            cpu.A3 = cpu.S7;
            mem.WriteU32(cpu.SP + 0x00000040, cpu.T0);
            mem.WriteU32(cpu.SP + 0x00000044, cpu.T1);
            cpu.RA = 0x801AF16C;
            SoTN_main.RotTransPers4(cpu, memory);
            // Multiplying the same indices by 2 gives texture pair addresses in S6. Their u,v
            // bytes are stored at T2+0x0C, +0x18, +0x24 and +0x30, each just after one projected
            // position.
            cpu.S0 = cpu.S0 << 1;
            cpu.S0 = cpu.S0 + cpu.S6;
            cpu.S1 = cpu.S1 << 1;
            cpu.S1 = cpu.S1 + cpu.S6;
            cpu.S2 = cpu.S2 << 1;
            cpu.S2 = cpu.S2 + cpu.S6;
            cpu.S3 = cpu.S3 << 1;
            cpu.T2 = mem.ReadU32(cpu.SP + 0x00000048);
            cpu.S3 = cpu.S3 + cpu.S6;
            cpu.V1 = (uint)(sbyte)mem.ReadU8(cpu.S0 + 0);
            cpu.A0 = (uint)(sbyte)mem.ReadU8(cpu.S0 + 1);
            mem.WriteU8(cpu.T2 + 0x0000000C, (byte)cpu.V1);
            mem.WriteU8(cpu.T2 + 0x0000000D, (byte)cpu.A0);
            cpu.V1 = (uint)(sbyte)mem.ReadU8(cpu.S1 + 0);
            cpu.A0 = (uint)(sbyte)mem.ReadU8(cpu.S1 + 1);
            mem.WriteU8(cpu.T2 + 0x00000018, (byte)cpu.V1);
            mem.WriteU8(cpu.T2 + 0x00000019, (byte)cpu.A0);
            cpu.V1 = (uint)(sbyte)mem.ReadU8(cpu.S2 + 0);
            cpu.A0 = (uint)(sbyte)mem.ReadU8(cpu.S2 + 1);
            mem.WriteU8(cpu.T2 + 0x00000024, (byte)cpu.V1);
            mem.WriteU8(cpu.T2 + 0x00000025, (byte)cpu.A0);
            cpu.V1 = (uint)(sbyte)mem.ReadU8(cpu.S3 + 0);
            cpu.A0 = (uint)(sbyte)mem.ReadU8(cpu.S3 + 1);
            mem.WriteU8(cpu.T2 + 0x00000030, (byte)cpu.V1);
            mem.WriteU8(cpu.T2 + 0x00000031, (byte)cpu.A0);
            // V1 keeps the value RotTransPers4 left in V0 before V0 is reused for the depth
            // comparison.
            cpu.V1 = cpu.V0;
            cpu.V0 = 1u;
            cpu.T0 = mem.ReadU32(cpu.SP + 0x00000040);
            cpu.T1 = mem.ReadU32(cpu.SP + 0x00000044);
            cpu.T3 = mem.ReadU32(cpu.SP + 0x0000004C);
            cpu.T6 = mem.ReadU32(cpu.SP + 0x00000094);
            cpu.T4 = mem.ReadU32(cpu.SP + 0x00000050);
            // A depth other than 1 recurses into this sub-quad. At depth 1 the quad is emitted
            // only when the RotTransPers4 result is above 0; otherwise the pass is skipped and no
            // node is used.
            if (cpu.T6 != cpu.V0)
            {
                cpu.A0 = cpu.T1;
                goto skip_0x00000650;
            }
            cpu.A0 = cpu.T1;
            if ((int)cpu.V1 <= 0)
            {
                cpu.A3 = cpu.T3;
                goto L_00000610;
            }
            cpu.A3 = cpu.T3;
            // To emit, the node's first word (the link to the next node) is saved in T0, the
            // 0x34-byte primitive in T2 is copied over the node, and the saved link is written
            // back so the list stays intact. T3 then moves to the next node. A zero link ends the
            // whole call with 0, leaving any remaining passes undone.
            cpu.T0 = mem.ReadU32(cpu.T3 + 0);
            cpu.A2 = cpu.T2;
        L_000005B8:;
            Interrupts.Poll(cpu, memory);
            cpu.V0 = mem.ReadU32(cpu.A2 + 0);
            cpu.V1 = mem.ReadU32(cpu.A2 + 4);
            cpu.A0 = mem.ReadU32(cpu.A2 + 8);
            cpu.A1 = mem.ReadU32(cpu.A2 + 12);
            mem.WriteU32(cpu.A3 + 0, cpu.V0);
            mem.WriteU32(cpu.A3 + 4, cpu.V1);
            mem.WriteU32(cpu.A3 + 8, cpu.A0);
            mem.WriteU32(cpu.A3 + 12, cpu.A1);
            cpu.A2 = cpu.A2 + 16u;
            cpu.T6 = mem.ReadU32(cpu.SP + 0x00000038);
            if (cpu.A2 != cpu.T6)
            {
                cpu.A3 = cpu.A3 + 16u;
                goto L_000005B8;
            }
            cpu.A3 = cpu.A3 + 16u;
            cpu.V0 = mem.ReadU32(cpu.A2 + 0);
            mem.WriteU32(cpu.A3 + 0, cpu.V0);
            mem.WriteU32(cpu.T3 + 0, cpu.T0);
            cpu.T3 = cpu.T0;
            if (cpu.T3 != 0u)
            {
                goto L_00000610;
            }
        L_00000638:;
            cpu.V0 = 0u;
            goto skip_0x000006C4;
        skip_0x00000650:;
            // For the recursive call, the four grid-cell vertices of this pass go in A0..A3. The
            // outgoing slots get T2 as the child's template, the depth minus 1, the current list
            // head and T4 as the child's scratch. Every child of one level gets the same T4, so
            // they reuse one area while this level's T2 data, below T4, stays intact. Depth 2 thus
            // yields up to 16 emitted quads.
            cpu.A1 = cpu.T0;
            cpu.A2 = cpu.FP;
            cpu.T6 = mem.ReadU32(cpu.SP + 0x00000094);
            cpu.A3 = cpu.S7;
            mem.WriteU32(cpu.SP + 0x00000010, cpu.T2);
            mem.WriteU32(cpu.SP + 0x00000018, cpu.T3);
            mem.WriteU32(cpu.SP + 0x0000001C, cpu.T4);
            mem.WriteU32(cpu.SP + 0x00000048, cpu.T2);
            mem.WriteU32(cpu.SP + 0x00000050, cpu.T4);
            cpu.V0 = cpu.T6 - 1;
            mem.WriteU32(cpu.SP + 0x00000014, cpu.V0);
            cpu.RA = 0x801AF28C;
            BO3_UnkRecursivePrimFunc1(cpu, memory);
            // The child's V0 becomes this level's list head. If it is 0, each later child returns
            // 0 at once, so 0 propagates upward.
            cpu.T3 = cpu.V0;
            cpu.T4 = mem.ReadU32(cpu.SP + 0x00000050);
            cpu.T2 = mem.ReadU32(cpu.SP + 0x00000048);
        L_00000610:;
            // The pass counter is kept on the stack because the body and the recursion overwrite
            // the temporaries. After the fourth pass, V0 returns the current list head.
            cpu.T6 = mem.ReadU32(cpu.SP + 0x00000030);
            cpu.T6 = cpu.T6 + 1;
            cpu.V0 = (uint)((int)cpu.T6 < 0x00000004 ? 1 : 0);
            if (cpu.V0 != 0u)
            {
                mem.WriteU32(cpu.SP + 0x00000030, cpu.T6);
                goto L_00000208;
            }
            mem.WriteU32(cpu.SP + 0x00000030, cpu.T6);
            cpu.V0 = cpu.T3;
        skip_0x000006C4:;
            // Restores RA, FP and S0..S7, so an outer recursion level gets back its own S5 and S6
            // grids and its S4 table pointer.
            cpu.RA = mem.ReadU32(cpu.SP + 0x0000007C);
            cpu.FP = mem.ReadU32(cpu.SP + 0x00000078);
            cpu.S7 = mem.ReadU32(cpu.SP + 0x00000074);
            cpu.S6 = mem.ReadU32(cpu.SP + 0x00000070);
            cpu.S5 = mem.ReadU32(cpu.SP + 0x0000006C);
            cpu.S4 = mem.ReadU32(cpu.SP + 0x00000068);
            cpu.S3 = mem.ReadU32(cpu.SP + 0x00000064);
            cpu.S2 = mem.ReadU32(cpu.SP + 0x00000060);
            cpu.S1 = mem.ReadU32(cpu.SP + 0x0000005C);
            cpu.S0 = mem.ReadU32(cpu.SP + 0x00000058);
            cpu.SP += 0x80;
        }
    }
}
