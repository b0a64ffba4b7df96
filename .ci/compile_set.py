#!/usr/bin/env python3
"""Finds the first-commit files of Ralrabex/Ralrabex.csproj that compile together.

Builds the program, leaves out each file that has an error, and builds again until the build is
green; then writes the files left out as <Compile Remove> lines, each under the part of the
program it belongs to. Run from the checkout: python3 .ci/compile_set.py
"""
import os, re, subprocess, sys

ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
PROJ = os.path.join(ROOT, 'Ralrabex', 'Ralrabex.csproj')
BEGIN, END = '<ItemGroup Condition="\'$(AllFiles)\' != \'true\'">', '</ItemGroup>'
ERROR = re.compile(r'^(/[^(\n]+\.cs)\(\d+,\d+\): error ', re.M)
PARTS = [  # (part, path prefixes relative to Ralrabex)
    (3, ['src/Engine3D/', 'src/ClipperLib/', 'src/Poly2Tri/', 'src/KDTree/', '../ElreVan/',
         'src/ThirdParty/Slicer/HySlicer', 'src/ThirdParty/Slicer/Polygons',
         'src/ThirdParty/Slicer/SlicedPolygon', 'src/ThirdParty/Slicer/SlicerTypes']),
    (4, ['src/ThirdParty/', 'src/HySocketState.cs', 'src/mshtml/']),
    (5, ['src/UICore/', 'src/Properties/']),
    (6, ['src/UIs/', 'src/Fenvomex/']),
    (2, ['']),
]
TITLES = {2: 'the start', 3: 'the 3D engine', 4: 'ThirdParty', 5: 'UICore', 6: 'the UI'}


def part_of(rel):
    return next(n for n, prefixes in PARTS if any(rel.startswith(p) for p in prefixes))


def write(removed):
    text = open(PROJ).read()
    start = text.index(BEGIN) + len(BEGIN)
    end = text.index(END, start)
    lines = []
    for n in sorted({part_of(r) for r in removed}):
        lines.append(f'    <!-- {TITLES[n]} -->')
        lines += [f'    <Compile Remove="{r}" />' for r in sorted(removed) if part_of(r) == n]
    text = text[:start] + '\n' + ''.join(l + '\n' for l in lines) + '  ' + text[end:]
    # While the start does not compile, the program builds as a library.
    exe, lib = '<OutputType>WinExe</OutputType>', '<OutputType>Library</OutputType>'
    text = text.replace(exe, lib) if 'src/Program.cs' in removed else text.replace(lib, exe)
    open(PROJ, 'w').write(text)


def main():
    env = dict(os.environ, BUILD_SLOT='compileset')
    removed = set()
    while True:
        write(removed)
        out = subprocess.run(['dotnet', 'build', PROJ, '-nologo', '-v:q'], env=env,
                             capture_output=True, text=True).stdout
        bad = {os.path.relpath(p, os.path.dirname(PROJ)) for p in ERROR.findall(out)}
        bad = {b for b in bad if not b.startswith('../') or b.startswith('../ElreVan/')}
        if not bad:
            if ' error ' in out:
                sys.exit('errors outside the program\'s own files:\n' + out[-4000:])
            print(f'{len(removed)} files left out; build green')
            return
        removed |= bad
        print(f'left out {len(bad)} more ({len(removed)} in all)', flush=True)


if __name__ == '__main__':
    main()
