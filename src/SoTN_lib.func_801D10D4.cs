/*
 * Per-frame helpers that work on a CPU register context and emulated memory. Callers pass
 * arguments in A0–A3 and read results from V0. The first four methods are nested suffixes of one
 * tail: each later one starts further along the same steps. None of them reserves a stack frame,
 * so they restore RA and S0–S4 from a 0x28-byte frame the caller already built. The other methods
 * update a follower entity from the object it points to, build a GTE transform and project four
 * corners, step a five-byte frame table, and walk a chain of nodes linked by the word at offset 0,
 * using the byte at +0x2B as a taken marker.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_lib {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D10D4(CpuContext c, IMemory m) {
            // Every method casts the memory to PSMemory, so any other IMemory implementation
            // throws InvalidCastException here.
            var mem = (PSMemory)m;
            // The low halves of V0, V1, A0 and A1 go to A2 at +0x8, +0x14, +0x20 and +0x2C, the
            // same slots UnkPrimHelper_lib fills with projected corners.
            mem.WriteU16(c.A2 + 0x8u, (ushort)c.V0);
            mem.WriteU16(c.A2 + 0x14u, (ushort)c.V1);
            mem.WriteU16(c.A2 + 0x20u, (ushort)c.A0);
            mem.WriteU16(c.A2 + 0x2Cu, (ushort)c.A1);
            // The byte at S1+0x80 is a frame counter. While it is below 38, the 16-bit fields at
            // A2+0x16 and A2+0xA each grow by one per call and wrap at 0xFFFF when written back.
            c.V0 = mem.ReadU8(c.S1 + 0x80u);
            c.V0 = c.V0 < 38u ? 1u : 0u;
            if (c.V0 != 0u) {
                c.V0 = mem.ReadU16(c.A2 + 0x16u);
                c.V1 = mem.ReadU16(c.A2 + 0xAu);
                c.V0 = unchecked(c.V0 + 0x1u);
                c.V1 = unchecked(c.V1 + 0x1u);
                mem.WriteU16(c.A2 + 0x16u, (ushort)c.V0);
                mem.WriteU16(c.A2 + 0xAu, (ushort)c.V1);
            }
            // The counter is incremented on both paths. It is destroyed only when the old value
            // was 39 or more: old 38 writes 39 and survives, while old 39 writes 40 and
            // DestroyEntity_lib runs on S1. As a byte, 255 wraps to 0.
            c.V0 = mem.ReadU8(c.S1 + 0x80u);
            c.V1 = unchecked(c.V0 + 0x1u);
            c.V0 = c.V0 < 39u ? 1u : 0u;
            if (c.V0 != 0u) {
                mem.WriteU8(c.S1 + 0x80u, (byte)c.V1);
            } else {
                mem.WriteU8(c.S1 + 0x80u, (byte)c.V1);
                c.A0 = c.S1;
                c.RA = 0x801D11FCu;
                DestroyEntity_lib(c, m);
            }
            // SP must still point at the caller's 0x28-byte frame, with RA at +0x24 and S4 down to
            // S0 at +0x20 to +0x10. Otherwise these restores read unrelated stack words.
            c.RA = mem.ReadU32(c.SP + 0x24u);
            c.S4 = mem.ReadU32(c.SP + 0x20u);
            c.S3 = mem.ReadU32(c.SP + 0x1Cu);
            c.S2 = mem.ReadU32(c.SP + 0x18u);
            c.S1 = mem.ReadU32(c.SP + 0x14u);
            c.S0 = mem.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 0x28u;
            return;
        }

        /// <summary>
        /// Same steps as func_801D10D4 without the four corner writes: the counter test, optional
        /// destroy and frame unwind, with the same frame requirement.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D10E4(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.V0 = mem.ReadU8(c.S1 + 0x80u);
            c.V0 = c.V0 < 38u ? 1u : 0u;
            if (c.V0 != 0u) {
                c.V0 = mem.ReadU16(c.A2 + 0x16u);
                c.V1 = mem.ReadU16(c.A2 + 0xAu);
                c.V0 = unchecked(c.V0 + 0x1u);
                c.V1 = unchecked(c.V1 + 0x1u);
                mem.WriteU16(c.A2 + 0x16u, (ushort)c.V0);
                mem.WriteU16(c.A2 + 0xAu, (ushort)c.V1);
            }
            c.V0 = mem.ReadU8(c.S1 + 0x80u);
            c.V1 = unchecked(c.V0 + 0x1u);
            c.V0 = c.V0 < 39u ? 1u : 0u;
            if (c.V0 != 0u) {
                mem.WriteU8(c.S1 + 0x80u, (byte)c.V1);
            } else {
                mem.WriteU8(c.S1 + 0x80u, (byte)c.V1);
                c.A0 = c.S1;
                c.RA = 0x801D11FCu;
                DestroyEntity_lib(c, m);
            }
            c.RA = mem.ReadU32(c.SP + 0x24u);
            c.S4 = mem.ReadU32(c.SP + 0x20u);
            c.S3 = mem.ReadU32(c.SP + 0x1Cu);
            c.S2 = mem.ReadU32(c.SP + 0x18u);
            c.S1 = mem.ReadU32(c.SP + 0x14u);
            c.S0 = mem.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 0x28u;
            return;
        }

        /// <summary>
        /// Destroys the entity held in S1 with no counter test, then unwinds the caller's 0x28-byte
        /// frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D11F4(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.A0 = c.S1;
            c.RA = 0x801D11FCu;
            DestroyEntity_lib(c, m);
            c.RA = mem.ReadU32(c.SP + 0x24u);
            c.S4 = mem.ReadU32(c.SP + 0x20u);
            c.S3 = mem.ReadU32(c.SP + 0x1Cu);
            c.S2 = mem.ReadU32(c.SP + 0x18u);
            c.S1 = mem.ReadU32(c.SP + 0x14u);
            c.S0 = mem.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 0x28u;
            return;
        }

        /// <summary>
        /// Frame unwind only: restores RA and S0–S4 from the caller's 0x28-byte frame and releases
        /// it, without touching other memory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D1274(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.RA = mem.ReadU32(c.SP + 0x24u);
            c.S4 = mem.ReadU32(c.SP + 0x20u);
            c.S3 = mem.ReadU32(c.SP + 0x1Cu);
            c.S2 = mem.ReadU32(c.SP + 0x18u);
            c.S1 = mem.ReadU32(c.SP + 0x14u);
            c.S0 = mem.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 0x28u;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801D1298(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            // SP + 0xFFFFFFE8 wraps to SP - 0x18, a frame that keeps S0 and RA across the calls
            // below.
            c.SP = unchecked(c.SP + 0xFFFFFFE8);
            mem.WriteU32(c.SP + 0x10u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x14u, c.RA);
            // A zero 16-bit field at +0x2C marks the entity as not yet set up, so
            // InitializeEntity_lib runs with a fixed data address in A0. S0 holds the entity
            // because A0 is overwritten.
            c.V0 = mem.ReadU16(c.S0 + 0x2Cu);
            if (c.V0 == 0u) {
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x9ECu;
                c.RA = 0x801D12C8u;
                InitializeEntity_lib(c, m);
            }
            c.A0 = mem.ReadU32(c.S0 + 0x9Cu);
            // The sign-extended field at other+0x56 selects a table index. Subtracting 14 and
            // comparing unsigned below 2 accepts only 14 and 15, giving index 1 and 2. Any other
            // value, including negatives that wrap to large unsigned numbers, gives index 0.
            c.V1 = (uint)(short)mem.ReadU16(c.A0 + 0x56u);
            c.V0 = unchecked(c.V1 - 0xEu);
            c.V0 = c.V0 < 2u ? 1u : 0u;
            if (c.V0 != 0u) {
                c.V1 = unchecked(c.V1 - 0xDu);
            } else {
                c.V1 = unchecked(c.V1 - 0xDu);
                c.V1 = 0u;
            }
            // Index times 4 is the stride of four parallel tables at 0x80182EA8, 0x80182EAA,
            // 0x80182EB4 and 0x80182EB6. For value 15 the index is 2, so the reads come from
            // 0x80182EB0, 0x80182EB2, 0x80182EBC and 0x80182EBE.
            c.V1 = c.V1 << 2;
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V0 = mem.ReadU16(c.At + 0x2EA8u);
            mem.WriteU16(c.S0 + 0x10u, (ushort)c.V0);
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V0 = mem.ReadU16(c.At + 0x2EAAu);
            mem.WriteU16(c.S0 + 0x12u, (ushort)c.V0);
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V0 = mem.ReadU8(c.At + 0x2EB4u);
            mem.WriteU8(c.S0 + 0x46u, (byte)c.V0);
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V0 = mem.ReadU8(c.At + 0x2EB6u);
            mem.WriteU8(c.S0 + 0x47u, (byte)c.V0);
            // Fields +0x14, +0x3C, +0x2 and +0x6 are copied from the other object on every call,
            // so this entity tracks it each frame.
            c.V0 = mem.ReadU16(c.A0 + 0x14u);
            mem.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.A0 + 0x3Cu);
            mem.WriteU16(c.S0 + 0x3Cu, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.A0 + 0x2u);
            mem.WriteU16(c.S0 + 0x2u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.A0 + 0x6u);
            mem.WriteU16(c.S0 + 0x6u, (ushort)c.V0);
            // When the other object's 16-bit field at +0x26 is not 0x4D, the entity destroys
            // itself, after this frame's copies have already been made.
            c.V1 = mem.ReadU16(c.A0 + 0x26u);
            c.V0 = 0x4Du;
            if (c.V1 != c.V0) {
                c.A0 = c.S0;
                c.RA = 0x801D1388u;
                DestroyEntity_lib(c, m);
            }
            c.RA = mem.ReadU32(c.SP + 0x14u);
            c.S0 = mem.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 0x18u;
            return;
        }

        /// <summary>
        /// Builds a GTE transform from the parameter block pointed to by the word at A0+0. It then
        /// writes four projected screen positions into A0 at +0x8, +0x14, +0x20 and +0x2C.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkPrimHelper_lib(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            // The 0x90-byte frame holds scratch vectors from +0x10 to +0x54, a matrix at +0x58, an
            // eight-byte vector at +0x78, and S0–S2 and RA at +0x80 to +0x8C.
            c.SP = unchecked(c.SP + 0xFFFFFF70);
            mem.WriteU32(c.SP + 0x80u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x8Cu, c.RA);
            mem.WriteU32(c.SP + 0x88u, c.S2);
            mem.WriteU32(c.SP + 0x84u, c.S1);
            // Left/right word pairs copy eight bytes from a fixed address to SP+0x78, so neither
            // address needs 4-byte alignment. The copy is the vector RotMatrix receives.
            c.A1 = 0x801B0000u;
            c.A1 = c.A1 - 0x225Cu;
            c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 3u);
            c.V0 = mem.ReadWordRight(c.V0, c.A1 + 0u);
            c.V1 = mem.ReadWordLeft(c.V1, c.A1 + 7u);
            c.V1 = mem.ReadWordRight(c.V1, c.A1 + 4u);
            mem.WriteWordLeft(c.SP + 0x7Bu, c.V0);
            mem.WriteWordRight(c.SP + 0x78u, c.V0);
            mem.WriteWordLeft(c.SP + 0x7Fu, c.V1);
            mem.WriteWordRight(c.SP + 0x7Cu, c.V1);
            // Bit 0x8 of A0+0x2B enables motion. The halves at block+0x14 (whole part) and +0x16
            // (fraction) are packed into one 16.16 word at SP+0x10, the word at +0xC is added, and
            // the halves go back: 0x0010 and 0x8000 plus 0x00018000 gives 0x0012 and 0x0000. The
            // word at +0x8 gains the word at +0x10, moving the upper half at +0xA.
            c.V0 = mem.ReadU8(c.S0 + 0x2Bu);
            c.V0 = c.V0 & 0x8u;
            if (c.V0 == 0u) {
                c.A1 = c.SP + 0x78u;
            } else {
                c.A1 = c.SP + 0x78u;
                c.V0 = mem.ReadU32(c.S0 + 0x0u);
                c.V0 = mem.ReadU16(c.V0 + 0x14u);
                mem.WriteU16(c.SP + 0x12u, (ushort)c.V0);
                c.V0 = mem.ReadU32(c.S0 + 0x0u);
                c.V0 = mem.ReadU16(c.V0 + 0x16u);
                mem.WriteU16(c.SP + 0x10u, (ushort)c.V0);
                c.V1 = mem.ReadU32(c.S0 + 0x0u);
                c.V0 = mem.ReadU32(c.SP + 0x10u);
                c.V1 = mem.ReadU32(c.V1 + 0xCu);
                c.V0 = unchecked(c.V0 + c.V1);
                mem.WriteU32(c.SP + 0x10u, c.V0);
                c.V1 = mem.ReadU32(c.S0 + 0x0u);
                c.V0 = mem.ReadU16(c.SP + 0x12u);
                mem.WriteU16(c.V1 + 0x14u, (ushort)c.V0);
                c.V1 = mem.ReadU32(c.S0 + 0x0u);
                c.V0 = mem.ReadU16(c.SP + 0x10u);
                mem.WriteU16(c.V1 + 0x16u, (ushort)c.V0);
                c.V1 = mem.ReadU32(c.S0 + 0x0u);
                c.V0 = mem.ReadU32(c.V1 + 0x8u);
                c.A0 = mem.ReadU32(c.V1 + 0x10u);
                c.V0 = unchecked(c.V0 + c.A0);
                mem.WriteU32(c.V1 + 0x8u, c.V0);
            }
            // The byte at block+0x2A is repeated into both bytes of a 16-bit store and one more
            // byte. All three bytes at each of +0x4, +0x10, +0x1C and +0x28 therefore equal it:
            // 0x40 writes 0x4040 and then 0x40.
            c.V0 = mem.ReadU32(c.S0 + 0x0u);
            c.A0 = c.A1;
            c.V1 = mem.ReadU8(c.V0 + 0x2Au);
            c.S1 = c.SP + 0x58u;
            c.V0 = c.V1 << 8;
            c.V0 = c.V1 | c.V0;
            mem.WriteU16(c.S0 + 0x28u, (ushort)c.V0);
            mem.WriteU16(c.S0 + 0x1Cu, (ushort)c.V0);
            mem.WriteU16(c.S0 + 0x10u, (ushort)c.V0);
            mem.WriteU16(c.S0 + 0x4u, (ushort)c.V0);
            mem.WriteU8(c.S0 + 0x2Au, (byte)c.V1);
            mem.WriteU8(c.S0 + 0x1Eu, (byte)c.V1);
            mem.WriteU8(c.S0 + 0x12u, (byte)c.V1);
            mem.WriteU8(c.S0 + 0x6u, (byte)c.V1);
            // SP+0x28 to +0x30 holds three words, {0, 0, 0x400 minus the signed field at
            // block+0x18}, which TransMatrix applies later.
            mem.WriteU32(c.SP + 0x28u, 0x0u);
            mem.WriteU32(c.SP + 0x2Cu, 0x0u);
            c.V0 = mem.ReadU32(c.S0 + 0x0u);
            c.A1 = c.S1;
            c.V1 = (uint)(short)mem.ReadU16(c.V0 + 0x18u);
            c.V0 = 0x400u;
            c.V0 = unchecked(c.V0 - c.V1);
            mem.WriteU32(c.SP + 0x30u, c.V0);
            // RotMatrix turns the vector at SP+0x78 into the matrix at S1 (SP+0x58). S1 keeps that
            // address for every later matrix call.
            c.RA = 0x801D14C8u;
            SoTN_main.RotMatrix(c, m);
            // Bit 0x20 adds rotations about X and Y by the signed fields at block+0x2C and +0x2E.
            // The Z rotation by block+0x1A always follows.
            c.V0 = mem.ReadU8(c.S0 + 0x2Bu);
            c.V0 = c.V0 & 0x20u;
            if (c.V0 != 0u) {
                c.V0 = mem.ReadU32(c.S0 + 0x0u);
                c.A0 = mem.ReadU16(c.V0 + 0x2Cu);
                c.A1 = c.S1;
                mem.WriteU16(c.SP + 0x20u, (ushort)c.A0);
                c.V0 = mem.ReadU32(c.S0 + 0x0u);
                c.A0 = c.A0 << 16;
                c.V0 = mem.ReadU16(c.V0 + 0x2Eu);
                c.A0 = (uint)((int)c.A0 >> 16);
                mem.WriteU16(c.SP + 0x22u, (ushort)c.V0);
                c.RA = 0x801D1508u;
                SoTN_main.RotMatrixX(c, m);
                c.A0 = (uint)(short)mem.ReadU16(c.SP + 0x22u);
                c.A1 = c.S1;
                c.RA = 0x801D1514u;
                SoTN_main.RotMatrixY(c, m);
            }
            c.V0 = mem.ReadU32(c.S0 + 0x0u);
            c.V0 = mem.ReadU16(c.V0 + 0x1Au);
            c.A1 = c.S1;
            c.A0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            mem.WriteU16(c.SP + 0x24u, (ushort)c.V0);
            c.RA = 0x801D1534u;
            SoTN_main.RotMatrixZ(c, m);
            c.A0 = c.S1;
            // S2 keeps the address of the SP+0x28 vector so the scale branch can reuse it once
            // TransMatrix has consumed the translation.
            c.S2 = c.SP + 0x28u;
            c.A1 = c.S2;
            c.RA = 0x801D1544u;
            SoTN_main.TransMatrix(c, m);
            // Bit 0x10 overwrites that vector with {block+0x20, block+0x22, 0x1000} and scales the
            // matrix. 0x1000 is 1.0 in the GTE's 4.12 fixed point, so Z keeps its size.
            c.V0 = mem.ReadU8(c.S0 + 0x2Bu);
            c.V0 = c.V0 & 0x10u;
            if (c.V0 == 0u) {
                c.A0 = c.S1;
            } else {
                c.A0 = c.S1;
                c.V0 = mem.ReadU32(c.S0 + 0x0u);
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x20u);
                mem.WriteU32(c.SP + 0x28u, c.V0);
                c.V0 = mem.ReadU32(c.S0 + 0x0u);
                c.A1 = c.S2;
                c.V1 = (uint)(short)mem.ReadU16(c.V0 + 0x22u);
                c.V0 = 0x1000u;
                mem.WriteU32(c.SP + 0x30u, c.V0);
                mem.WriteU32(c.SP + 0x2Cu, c.V1);
                c.RA = 0x801D1588u;
                SoTN_main.ScaleMatrix(c, m);
            }
            // The finished matrix becomes the GTE rotation and translation, and the projection
            // distance is fixed at 0x400. The screen offset comes from block+0x14 and +0xA, which
            // the motion step may have just moved.
            c.A0 = c.S1;
            c.RA = 0x801D1590u;
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S1;
            c.RA = 0x801D1598u;
            SoTN_main.SetTransMatrix(c, m);
            c.A0 = 0x400u;
            c.RA = 0x801D15A0u;
            SoTN_main.SetGeomScreen(c, m);
            c.V0 = mem.ReadU32(c.S0 + 0x0u);
            c.A0 = (uint)(short)mem.ReadU16(c.V0 + 0x14u);
            c.A1 = (uint)(short)mem.ReadU16(c.V0 + 0xAu);
            c.RA = 0x801D15B8u;
            SoTN_main.SetGeomOffset(c, m);
            // Corners lie at plus or minus half the signed width at block+0x1C and half the height
            // at +0x1E, with z 0, in the order (-w/2,-h/2), (w/2,-h/2), (-w/2,h/2), (w/2,h/2) at
            // SP+0x38, +0x40, +0x48 and +0x50. Adding the sign bit before the arithmetic shift
            // rounds toward zero, so width 7 gives -3 and 3.
            c.V0 = mem.ReadU32(c.S0 + 0x0u);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x1Cu);
            c.V0 = unchecked(0x0u - c.V0);
            c.V1 = c.V0 >> 31;
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 0x38u, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 0x0u);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x1Eu);
            mem.WriteU16(c.SP + 0x3Cu, (ushort)0x0u);
            c.V0 = unchecked(0x0u - c.V0);
            c.V1 = c.V0 >> 31;
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 0x3Au, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 0x0u);
            c.V0 = mem.ReadU16(c.V0 + 0x1Cu);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = unchecked(c.V1 + c.V0);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.SP + 0x40u, (ushort)c.V1);
            c.V0 = mem.ReadU32(c.S0 + 0x0u);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x1Eu);
            mem.WriteU16(c.SP + 0x44u, (ushort)0x0u);
            c.V0 = unchecked(0x0u - c.V0);
            c.V1 = c.V0 >> 31;
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 0x42u, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 0x0u);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x1Cu);
            c.V0 = unchecked(0x0u - c.V0);
            c.V1 = c.V0 >> 31;
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 0x48u, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 0x0u);
            c.V1 = mem.ReadU16(c.V0 + 0x1Eu);
            mem.WriteU16(c.SP + 0x4Cu, (ushort)0x0u);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 0x4Au, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 0x0u);
            c.V0 = mem.ReadU16(c.V0 + 0x1Cu);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = unchecked(c.V1 + c.V0);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.SP + 0x50u, (ushort)c.V1);
            c.V0 = mem.ReadU32(c.S0 + 0x0u);
            c.V1 = mem.ReadU16(c.V0 + 0x1Eu);
            mem.WriteU16(c.SP + 0x54u, (ushort)0x0u);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 0x52u, (ushort)c.V0);
            c.V0 = c.SP + 0x38u;
            // Each corner is loaded into GTE registers 0 and 1 and projected by RTPS. The screen
            // XY from register 14 goes to the slot paired with that corner, so the call order sets
            // which slot gets which corner.
            uint temp_lwc2_0 = mem.ReadU32(c.V0 + 0x0u);
            Gte.Write(0, temp_lwc2_0);
            uint temp_lwc2_1 = mem.ReadU32(c.V0 + 0x4u);
            Gte.Write(1, temp_lwc2_1);
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 0x8u;
            uint temp_swc2_0 = Gte.Read(14);
            mem.WriteU32(c.V0 + 0x0u, temp_swc2_0);
            c.V0 = c.SP + 0x40u;
            uint temp_lwc2_2 = mem.ReadU32(c.V0 + 0x0u);
            Gte.Write(0, temp_lwc2_2);
            uint temp_lwc2_3 = mem.ReadU32(c.V0 + 0x4u);
            Gte.Write(1, temp_lwc2_3);
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 0x14u;
            uint temp_swc2_1 = Gte.Read(14);
            mem.WriteU32(c.V0 + 0x0u, temp_swc2_1);
            c.V0 = c.SP + 0x48u;
            uint temp_lwc2_4 = mem.ReadU32(c.V0 + 0x0u);
            Gte.Write(0, temp_lwc2_4);
            uint temp_lwc2_5 = mem.ReadU32(c.V0 + 0x4u);
            Gte.Write(1, temp_lwc2_5);
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 0x20u;
            uint temp_swc2_2 = Gte.Read(14);
            mem.WriteU32(c.V0 + 0x0u, temp_swc2_2);
            c.V0 = c.SP + 0x50u;
            uint temp_lwc2_6 = mem.ReadU32(c.V0 + 0x0u);
            Gte.Write(0, temp_lwc2_6);
            uint temp_lwc2_7 = mem.ReadU32(c.V0 + 0x4u);
            Gte.Write(1, temp_lwc2_7);
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 0x2Cu;
            uint temp_swc2_3 = Gte.Read(14);
            mem.WriteU32(c.V0 + 0x0u, temp_swc2_3);
            c.RA = mem.ReadU32(c.SP + 0x8Cu);
            c.S2 = mem.ReadU32(c.SP + 0x88u);
            c.S1 = mem.ReadU32(c.SP + 0x84u);
            c.S0 = mem.ReadU32(c.SP + 0x80u);
            c.SP = c.SP + 0x90u;
            return;
        }

        /// <summary>
        /// Steps the frame table at A0 for the record at A1. Byte +0x13 is the entry index and
        /// +0x1F the countdown; each entry is a duration byte followed by two little-endian 16-bit
        /// values. V0 is 0 on restart or at a 0xFF terminator, 1 while counting and 0x81 when a new
        /// entry loads.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateAnimation_lib(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = unchecked(c.SP + 0xFFFFFFF8);
            c.T0 = c.A0;
            c.A3 = c.A1;
            c.V0 = mem.ReadU8(c.A3 + 0x13u);
            c.A2 = 0u;
            // The entry offset is (index<<2)+index masked to a byte: index 3 lands on byte 15, and
            // indices above 51 wrap.
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 & 0xFFu;
            c.V0 = mem.ReadU8(c.A3 + 0x1Fu);
            bool tick;
            // A nonzero countdown only ticks: it is decremented below and V0 becomes 1.
            if (c.V0 != 0u) {
                c.A1 = c.T0 + c.V1;
                tick = true;
            } else {
                c.A1 = c.T0 + c.V1;
                c.V1 = mem.ReadU8(c.A1 + 0x0u);
                c.V0 = 0xFFu;
                // A zero duration restarts the table. The index is reset, entry 0 is loaded from
                // A0+0 to +4, the index becomes 1 and V0 is 0, with no tick this call.
                if (c.V1 == 0u) {
                    mem.WriteU8(c.A3 + 0x13u, (byte)0x0u);
                    mem.WriteU8(c.A3 + 0x1Fu, (byte)0x0u);
                    c.V0 = mem.ReadU8(c.T0 + 0x0u);
                    mem.WriteU8(c.A3 + 0x1Fu, (byte)c.V0);
                    c.V0 = 0x0u;
                    c.A1 = mem.ReadU8(c.T0 + 0x4u);
                    c.A0 = mem.ReadU8(c.T0 + 0x1u);
                    c.A2 = mem.ReadU8(c.T0 + 0x3u);
                    c.V1 = mem.ReadU8(c.T0 + 0x2u);
                    // With base from bytes 1–2 and size from bytes 3–4, the fields become +0xC =
                    // base, +0x18 = base + size low byte, +0x24 = base + size high byte shifted up
                    // 8, and +0x30 = base + size. Base 0x1000 and size 0x2010 give 0x1000, 0x1010,
                    // 0x3000 and 0x3010. SP+0 holds the size only to split it into bytes.
                    c.A1 = c.A1 << 8;
                    c.A2 = c.A2 + c.A1;
                    c.V1 = c.V1 << 8;
                    c.A0 = c.A0 + c.V1;
                    mem.WriteU16(c.SP + 0x0u, (ushort)c.A2);
                    c.A2 = unchecked(c.A0 + c.A2);
                    mem.WriteU16(c.A3 + 0xCu, (ushort)c.A0);
                    c.V1 = mem.ReadU8(c.SP + 0x0u);
                    c.A1 = mem.ReadU8(c.A3 + 0x13u);
                    c.V1 = unchecked(c.A0 + c.V1);
                    mem.WriteU16(c.A3 + 0x18u, (ushort)c.V1);
                    c.V1 = mem.ReadU8(c.SP + 0x1u);
                    c.A1 = unchecked(c.A1 + 0x1u);
                    mem.WriteU16(c.A3 + 0x30u, (ushort)c.A2);
                    mem.WriteU8(c.A3 + 0x13u, (byte)c.A1);
                    c.V1 = c.V1 << 8;
                    c.A0 = c.A0 + c.V1;
                    mem.WriteU16(c.A3 + 0x24u, (ushort)c.A0);
                    tick = false;
                } else if (c.V1 != c.V0) {
                    c.A2 = 0x80u;
                    c.V0 = mem.ReadU8(c.A1 + 0x0u);
                    c.A1 = c.A1 + 0x1u;
                    mem.WriteU8(c.A3 + 0x1Fu, (byte)c.V0);
                    c.V1 = mem.ReadU8(c.A1 + 0x0u);
                    c.A0 = mem.ReadU8(c.A1 + 0x1u);
                    c.A1 = c.A1 + 0x2u;
                    c.V0 = mem.ReadU8(c.A1 + 0x1u);
                    c.A1 = mem.ReadU8(c.A1 + 0x0u);
                    c.V0 = c.V0 << 8;
                    c.A1 = c.A1 + c.V0;
                    c.A0 = c.A0 << 8;
                    c.V1 = c.V1 + c.A0;
                    mem.WriteU16(c.SP + 0x0u, (ushort)c.A1);
                    c.A1 = unchecked(c.V1 + c.A1);
                    mem.WriteU16(c.A3 + 0xCu, (ushort)c.V1);
                    c.V0 = mem.ReadU8(c.SP + 0x0u);
                    c.A0 = mem.ReadU8(c.A3 + 0x13u);
                    c.V0 = unchecked(c.V1 + c.V0);
                    mem.WriteU16(c.A3 + 0x18u, (ushort)c.V0);
                    c.V0 = mem.ReadU8(c.SP + 0x1u);
                    c.A0 = unchecked(c.A0 + 0x1u);
                    mem.WriteU16(c.A3 + 0x30u, (ushort)c.A1);
                    mem.WriteU8(c.A3 + 0x13u, (byte)c.A0);
                    c.V0 = c.V0 << 8;
                    c.V1 = c.V1 + c.V0;
                    mem.WriteU16(c.A3 + 0x24u, (ushort)c.V1);
                    tick = true;
                } else {
                    // A 0xFF duration leaves the index and countdown unchanged and returns 0, so
                    // every later call stops here as well.
                    c.A2 = 0x80u;
                    c.V0 = 0x0u;
                    tick = false;
                }
            }
            if (tick) {
                // V0 is A2 with bit 0 set, masked to a byte: 1 for a running countdown, 0x81 for a
                // freshly loaded entry.
                c.V0 = c.A2 | 0x1u;
                c.V1 = mem.ReadU8(c.A3 + 0x1Fu);
                c.V0 = c.V0 & 0xFFu;
                c.V1 = unchecked(c.V1 - 0x1u);
                mem.WriteU8(c.A3 + 0x1Fu, (byte)c.V1);
            }
            c.SP = c.SP + 0x8u;
            return;
        }

        /// <summary>
        /// Walks the chain linked by the word at offset 0 and returns the first node whose byte at
        /// +0x2B is zero. It returns 0 for a null start or when the chain ends first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstUnkPrim_lib(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            if (c.A0 == 0u) {
                c.V0 = 0x0u;
                return;
            }
            c.V0 = 0x0u;
            while (true) {
                // Interrupts.Poll runs once per node, so long chains still service interrupts.
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A0 + 0x2Bu);
                if (c.V0 == 0u) {
                    c.V0 = c.A0;
                    return;
                }
                c.V0 = c.A0;
                c.A0 = mem.ReadU32(c.A0 + 0x0u);
                if (c.A0 == 0u) {
                    break;
                }
                c.V0 = 0x0u;
            }
            c.V0 = 0x0u;
        }

        /// <summary>
        /// Returns the first node of the first run of A1 (low byte) consecutive nodes whose byte at
        /// +0x2B is zero. A run cut off by the end of the chain yields 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstUnkPrim2_lib(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            if (c.A0 == 0u) {
                c.V0 = 0x0u;
                return;
            }
            c.V0 = 0x0u;
            c.T0 = c.A1 & 0xFFu;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A0 + 0x2Bu);
                if (c.V0 != 0u) {
                    c.V1 = 0x1u;
                } else {
                    c.V1 = 0x1u;
                    // With a count of 1, the free node itself is the answer. A count of 0 never
                    // equals the starting run length of 1, so that search returns 0.
                    c.V0 = (int)c.V1 < (int)c.T0 ? 1u : 0u;
                    if (c.V0 == 0u) {
                        c.A3 = c.A0;
                    } else {
                        c.A3 = c.A0;
                        c.A2 = c.A1 & 0xFFu;
                        // Extends the run from A3 until it reaches the count or hits a taken node,
                        // and the outer loop resumes after that node. With bytes 0,1,0,0 and count
                        // 2, the run at node 1 breaks on node 2 and node 3 is returned.
                        do {
                            Interrupts.Poll(c, m);
                            c.A0 = mem.ReadU32(c.A0 + 0x0u);
                            if (c.A0 == 0u) {
                                c.V0 = 0x0u;
                                return;
                            }
                            c.V0 = 0x0u;
                            c.V0 = mem.ReadU8(c.A0 + 0x2Bu);
                            if (c.V0 != 0u) {
                                break;
                            }
                            c.V1 = unchecked(c.V1 + 0x1u);
                            c.V0 = (int)c.V1 < (int)c.A2 ? 1u : 0u;
                        } while (c.V0 != 0u);
                    }
                    if (c.V1 == c.T0) {
                        c.V0 = c.A3;
                        return;
                    }
                    c.V0 = c.A3;
                }
                c.A0 = mem.ReadU32(c.A0 + 0x0u);
                if (c.A0 == 0u) {
                    break;
                }
                c.V0 = 0x0u;
            }
            c.V0 = 0x0u;
        }

        /// <summary>
        /// Flips A0+0x2B between 0 and 1. For A1 nodes, it sets bit 0x8 of the 16-bit field at
        /// +0x32 when that node's byte is zero and clears it otherwise. The next node's byte is
        /// then set to 1 after a zero and 0 after a nonzero, so the bytes alternate down the chain.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrimToggleVisibility_lib(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.V0 = mem.ReadU8(c.A0 + 0x2Bu);
            if (c.V0 == 0u) {
                c.SP = unchecked(c.SP + 0xFFFFFFF8);
                c.V0 = 0x1u;
                mem.WriteU8(c.A0 + 0x2Bu, (byte)c.V0);
            } else {
                c.SP = unchecked(c.SP + 0xFFFFFFF8);
                mem.WriteU8(c.A0 + 0x2Bu, (byte)0x0u);
            }
            // A1 is compared as signed, so a zero or negative count changes only the first node's
            // byte and returns that node.
            if ((int)c.A1 <= 0) {
                c.V1 = 0x0u;
            } else {
                c.V1 = 0x0u;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU8(c.A0 + 0x2Bu);
                    if (c.V0 == 0u) {
                        c.A2 = 0x0u;
                        c.V0 = mem.ReadU16(c.A0 + 0x32u);
                        c.A2 = 0x1u;
                        c.V0 = c.V0 | 0x8u;
                    } else {
                        c.A2 = 0x0u;
                        c.V0 = mem.ReadU16(c.A0 + 0x32u);
                        c.V0 = c.V0 & 0xFFF7u;
                    }
                    mem.WriteU16(c.A0 + 0x32u, (ushort)c.V0);
                    c.A0 = mem.ReadU32(c.A0 + 0x0u);
                    // Reaching the end of the chain returns 0 with no further writes.
                    if (c.A0 == 0u) {
                        c.V1 = unchecked(c.V1 + 0x1u);
                        Interrupts.Poll(c, m);
                        c.V0 = 0x0u;
                        c.SP = c.SP + 0x8u;
                        return;
                    }
                    c.V1 = unchecked(c.V1 + 0x1u);
                    c.V0 = (int)c.V1 < (int)c.A1 ? 1u : 0u;
                    if (c.V0 == 0u) {
                        break;
                    }
                    mem.WriteU8(c.A0 + 0x2Bu, (byte)c.A2);
                }
                // After the last counted node, the node following it still receives the propagated
                // byte at +0x2B, and that node is what V0 returns.
                mem.WriteU8(c.A0 + 0x2Bu, (byte)c.A2);
            }
            c.V0 = c.A0;
            c.SP = c.SP + 0x8u;
            return;
        }
    }
}
