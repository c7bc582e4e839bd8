#!/usr/bin/env bash
# Stand-in for Windows path resolution. ProductImageManager builds Windows paths such as
# DataIn\App\Img\\Img.Prod.ILE.jpg; under Mono on Linux a backslash is no separator, and
# libgdiplus opens the whole path as one file name. Given an output folder, this links each
# name the code opens to the real folder DataIn/App/Img or to the picture in it.
set -eu
cd "$1"
ln -sfn DataIn/App/Img 'DataIn\App\Img\'
for picture in DataIn/App/Img/*; do
	for separator in '' '\' '\\'; do
		ln -sfn "$picture" "DataIn\\App\\Img\\$separator${picture##*/}"
	done
done
